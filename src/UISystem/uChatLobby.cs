using Revolt3;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace UISystem {
	public class uChatLobby : MonoBehaviour {
		private const int MAX_NAME_LENGTH = 4;
		private const int MAX_QUEUE = 30;
		[SerializeField] UILabel mLabelChat;
		[SerializeField] UISprite mChatBG;
		[SerializeField] TweenAlpha mTA_Chat;

		//	차례대로 0 : 일반메시지, 1 : 마지막 일반메시지, 2 : 선점형(나 혼자 애니메이션 되는 것)
		private float[] CHAT_SHOW_TIME = new float[]{ 0.5f, 29.5f, 10f };	//	채팅결과 메시지가 보여지는 축약 시간.

		private bool bRunningCoroutine = false;		//	채팅 레이아웃을 구성하는 코루틴이 실행중인가?
		private List<ChatInfo> queuePreemptive = new List<ChatInfo>();	//	채팅 대기 큐 - 선점.
		private List<ChatInfo> queueChat = new List<ChatInfo>();			//	채팅 대기 큐 - 일반.
		private Vector2 vBaseChatBGSize;	//	보여준 채팅의 배경 크기를 얻는 용도.

		//============================================================
		//============================================================

		void Awake() {
			//	NGUI Dimension값으로 채팅창의 배경 여분 픽셀 사이즈를 구한다.
			float fWidth = mChatBG.drawingDimensions.z - mChatBG.drawingDimensions.x;
			float fHeight = mChatBG.drawingDimensions.w - mChatBG.drawingDimensions.y;
			vBaseChatBGSize = new Vector2(fWidth, fHeight);
            mLabelChat.supportEncoding = false;

            // 처음 감추어둔다.
            mTA_Chat.gameObject.SetActive(false);

			float aspect = (float)Screen.height / (float)Screen.width;
			if (aspect > 0.7) {
				transform.localPosition = new Vector3(420f, 215f, 0f);
			}
		}

		void OnDestroy() {
			queueChat.Clear();
		}

		public void AddChat(ChatInfo chatInfo, bool bPreemptive = false) {
			bool forceStart = false;

			//	이 채팅이 선점형인가?
			if (bPreemptive) {
				//	현재 채팅이 보이지 않고 있었고, 선차 중인 채팅이 없는가?
				if (queuePreemptive.Count == 0 && bRunningCoroutine) forceStart = true;

				queuePreemptive.Add(chatInfo);
			}
			else {
				//	이 채팅이 일반 채팅인가?
				while (queueChat.Count > MAX_QUEUE) {
					queueChat.RemoveAt(0);
				}

				//	현재 채팅이 보이지 않고 있었고, 대기 중인 채팅이 없는가?
				if (queueChat.Count == 1 && queuePreemptive.Count == 0) forceStart = true;

				queueChat.Add(chatInfo);
			}

			//	이미 코루틴이 실행되고 있지 않은가?
			if (!bRunningCoroutine) {
				StartCoroutine("DisplayChat");
			} else if (forceStart) {
				StartCoroutine("InterruptLastChat");
			}
		}

		//	멤버들에 데이터를 세팅한다.
		//	마지막에 레이블 크기에 따라 배경 사이즈도 변경한다.
		public void SetChat(ChatInfo chatInfo) {
			//	원본 데이터를 바탕으로 출력할 포맷을 제작한다.
			//	= 지정된 길이로 잘린 이름을 얻어낸다.
			string chatAuthor = chatInfo.GetClampedName(MAX_NAME_LENGTH);
			string chatMsg = chatInfo.msg;
			Color chatColor = chatInfo.GetColor();

			mLabelChat.color = chatColor;
            if (!string.IsNullOrEmpty(chatAuthor)) {
                mLabelChat.text = string.Format("[{0}] {1}", chatAuthor, chatMsg);
            } else {
                mLabelChat.text = string.Format("{0}", chatMsg);
            }

			//	워드랩이 일어나는지 여부 체크.
			string labelText = mLabelChat.text;
			mLabelChat.UpdateNGUIText();
			int charRemovalCount = NGUIText.CalculateOffsetToFit(labelText);
			if (charRemovalCount > 0 && labelText.Length > 0) {
				mLabelChat.text = labelText.Substring(0, labelText.Length - Mathf.Clamp(charRemovalCount + 2, 0, labelText.Length - 1)) + "...";
				mChatBG.SetDimensions(mLabelChat.width + (int)vBaseChatBGSize.x, (int)vBaseChatBGSize.y);
			} else {
				Vector2 printSize = NGUIText.CalculatePrintedSize(mLabelChat.text);
				mChatBG.SetDimensions((int)printSize.x + (int)vBaseChatBGSize.x, (int)vBaseChatBGSize.y);
			}
		}

		//	채팅창을 켠다.
		public void OnClickChatPopup() {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHATTING, null);
		}

		IEnumerator DisplayChat() {
			bRunningCoroutine = true;
			mTA_Chat.gameObject.SetActive(true);
			
			while (queuePreemptive.Count > 0 || queueChat.Count > 0) {
				if (queuePreemptive.Count > 0) {
					SetChat(queuePreemptive[0]);
				} else {
					SetChat(queueChat[0]);
				}

				FadeIn();
				yield return new WaitForSeconds(mTA_Chat.duration + ChatShowTime());

				FadeOut();
				yield return new WaitForSeconds(mTA_Chat.duration + 0.1f);

				if (queuePreemptive.Count > 0) {
					queuePreemptive.RemoveAt(0);
				} else if (queueChat.Count > 0) {
					queueChat.RemoveAt(0);
				}
				yield return null;
			}
			mTA_Chat.gameObject.SetActive(false);
			bRunningCoroutine = false;
		}

		IEnumerator InterruptLastChat() {
			StopCoroutine("DisplayChat");
			FadeOut();
			yield return new WaitForSeconds(mTA_Chat.duration + 0.1f);
			if (queueChat.Count > 0) queueChat.RemoveAt(0);
			StartCoroutine("DisplayChat");
		}

		#region < CALVOBEX - Tween delay 대체 메서드 >
		void FadeIn() {
			mTA_Chat.PlayForward();
		}
		
		void FadeOut() {
			mTA_Chat.PlayReverse();
		}
		#endregion < CALVOBEX - Tween delay 대체 메서드 >

		float ChatShowTime() {
			if (queuePreemptive.Count > 0) {
				return CHAT_SHOW_TIME[2];
			}
			else if (queueChat.Count <= 1) {
				return CHAT_SHOW_TIME[1];
			}
			else {
				return CHAT_SHOW_TIME[0];
			}
		}
	}

}
