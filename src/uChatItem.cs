/*
 * Base chat row that writes a ChatInfo into an optional name label and a message label, both
 * colored by the message's color. Reset clears the row with an empty normal-level message.
 */
using UnityEngine;

using Revolt3;
using Revolt3.Library;

public class uChatItem : MonoBehaviour {
	[SerializeField] protected UILabel mLabelName;		//	닉네임.
	[SerializeField] public UILabel mLabelMsg;			//	채팅 메시지.

	//============================================================
	//============================================================

	void Awake() {
		if( mLabelName != null )
			mLabelName.supportEncoding = false;
		mLabelMsg.supportEncoding = false;
	}
	
	public void Reset() {
		Set(string.Empty, string.Empty, ChattingMgr.eMSG_LEVEL.NORMAL);
	}
	
	void Set(string name, string msg, ChattingMgr.eMSG_LEVEL msgLevel) {
		Set(new ChatInfo(name, msg, msgLevel));
	}

	//	멤버들에게 입력값을 기반으로 채팅 정보를 설정한다.
    public virtual void Set(ChatInfo chatInfo) {
		if ( mLabelName != null ) {
			// An empty edited name, as for system messages, clears the name label instead of
			// showing empty brackets.
			if ( string.IsNullOrEmpty(chatInfo.GetEditedName()) )
				mLabelName.text = string.Empty;
			else
				mLabelName.text = string.Format("  [{0}]", chatInfo.GetEditedName());
		}

		if ( mLabelName != null )
			mLabelName.color = chatInfo.GetColor();
		mLabelMsg.text = chatInfo.msg;
		mLabelMsg.color = chatInfo.GetColor();
	}

	//	UILabel : Drawing Dimension 값으로 계산된 높이.
	public int GetPixelHeight() {
		// The height is taken from the label's drawn bounds (top minus bottom), so it follows the
		// current text layout and not just the font size.
		return (int)(mLabelMsg.drawingDimensions.w - mLabelMsg.drawingDimensions.y);
	}

	public int GetFontSize() {
		return mLabelMsg.fontSize;
	}
}
