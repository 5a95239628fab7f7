using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;

namespace UISystem {
	//	SU_POPUP_CHATTING : 로비(채팅 서버) 또는 친구방(레이스 서버)의 채팅창.
	//	최근 채팅 줄들과 입력창, 보내기 버튼.
	public class uPopupChatting : SubUIBase {
		private const int MAX_CHAT_LINE = 10;

		[SerializeField] uChatItem[] mChatLine = new uChatItem[MAX_CHAT_LINE];
		[SerializeField] UIInput mInput;

		private List<ChatInfo> mListChat = new List<ChatInfo>();

		//============================================================
		//============================================================

		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_CHATTING;
		}

		public override IEnumerator OnOpen(UIValueBase _value) {
			mListChat = Singleton<ChattingMgr>.Instance.GetRecentList();
			ShowChat();

			mInput.value = string.Empty;

			if (Singleton<ChattingMgr>.Instance.curMode == ChattingMgr.eMODE.DEFAULT_CS)
				Singleton<ChattingMgr>.Instance.CheckStateAndReConnect();

			return base.OnOpen(_value);
		}

		//	ChattingMgr가 새 채팅을 받으면 호출한다.
		public void AddChat(ChatInfo chatInfo) {
			mListChat.Add(chatInfo);
			if (mListChat.Count > ChattingMgr.MAX_CHAT_COUNT) {
				mListChat.RemoveAt(0);
			}
			ShowChat();
		}

		//	마지막 줄부터 위로 최근 채팅을 채운다.
		void ShowChat() {
			int iLastIndex = mListChat.Count - 1;
			for (int iLine = MAX_CHAT_LINE - 1; iLine >= 0; iLine--) {
				if (iLastIndex >= 0)
					mChatLine[iLine].Set(mListChat[iLastIndex--]);
				else
					mChatLine[iLine].Reset();
			}
		}

		//	입력창의 Submit (엔터).
		public void OnSubmit() {
			OnClick_Send();
		}

		public void OnClick_Send() {
			string msg = mInput.value.Trim();
			if (msg.Length == 0)
				return;

			if (Singleton<ChattingMgr>.Instance.curMode == ChattingMgr.eMODE.ROOM_FRIEND_P2P)
				MultiMgr.Instance.Send_RoomChat(msg);
			else
				Singleton<ChattingMgr>.Instance.SendChat(msg);

			mInput.value = string.Empty;
		}

		public void OnClick_Close() {
			OnBtnClose();
		}
	}
}
