/*
 * Shows the latest friend-room chat lines in five fixed slots. While it exists, ChattingMgr is in
 * friend-room mode, and it goes back to the default mode on destroy. AddChat keeps up to 30
 * entries and redraws the slots from the newest.
 */
using UnityEngine;
using System.Collections.Generic;

using Revolt3;
using Revolt3.Library;

namespace UISystem {
	public class uChatFriendRoom : MonoBehaviour {
		private const int MAX_CHAT_LINE = 5;
		
		[SerializeField] UIPanel mPanel;
		[SerializeField] UIPanel tipPanel;
		[SerializeField] uChatItemOneLine[] mChatLine = new uChatItemOneLine[MAX_CHAT_LINE];

		public List<ChatInfo> mListChat = new List<ChatInfo>();

		void Awake() {
			Singleton<ChattingMgr>.Instance.curMode = ChattingMgr.eMODE.ROOM_FRIEND_P2P;

			for (int i = 0; i < MAX_CHAT_LINE; i++) {
				mChatLine[i].Reset();
			}
		}

		void OnDestroy() {
			//	매니저 인스턴스들이 자동으로 파괴되는 과정에서
			//	ChattingMgr가 먼저 파괴되었을 수 있으므로 확인한다.
			if ( Singleton<ChattingMgr>.Instance != null )
				Singleton<ChattingMgr>.Instance.curMode = ChattingMgr.eMODE.DEFAULT_CS;
		}

		public void AddChat(ChatInfo chatInfo) {
			mListChat.Add(chatInfo);
			// Holds at most 30 entries by dropping the oldest one.
			if (mListChat.Count > 30) {
				mListChat.RemoveAt(0);
			}

			int iLastIndex = mListChat.Count - 1;
			int iCurLine = MAX_CHAT_LINE - 1;
			// The newest entry fills the last slot and older ones fill upward. Example: with 2
			// entries, slots 4 and 3 are set and slots 0 to 2 keep their earlier content.
			for (int i=0; i < Mathf.Min(MAX_CHAT_LINE, mListChat.Count); i++) {
				mChatLine[iCurLine--].Set(mListChat[iLastIndex--]);
			}
		}

		//	채팅창을 켠다.
		public void OnClickChatPopup() {
			tipPanel.cachedGameObject.SetActive(false);
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHATTING, null);
		}

		public void SetPanelDepth(int _depth) {
			mPanel.depth = _depth;
			// The tip panel sits one depth above the chat panel so that it draws over it.
			tipPanel.depth = _depth + 1;
		}
	}

}
