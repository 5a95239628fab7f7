using UnityEngine;

using Revolt3;

public class uChatItemOneLine : uChatItem {
	const int MAX_NAME_LENGTH = 4;

	public override void Set(ChatInfo chatInfo) {
		//	잘린 이름을 제외한 단순 문자열로 워드랩 여부를 체크한다.
		//	(UILabel의 워드랩 기능을 이용하면 문자수가 나눠질 때 문제가 있음.)
		string clampedName = chatInfo.GetClampedName(MAX_NAME_LENGTH);
		if (mLabelName != null) {
            if (!string.IsNullOrEmpty(clampedName)) {
                mLabelName.text = string.Format("[{0}]", clampedName);
            } else {
                mLabelName.text = string.Empty;
            }
        }

		//	한 줄로 표기되어 한 줄에 이름과 메시지가 모두 보인다.
		if( mLabelName == null && !string.IsNullOrEmpty(clampedName) )
			mLabelMsg.text = string.Format("[{0}] {1}", clampedName, chatInfo.msg);
		else
			mLabelMsg.text = chatInfo.msg;

		if (mLabelName != null)
			mLabelName.color = chatInfo.GetColor();

		mLabelMsg.color = chatInfo.GetColor();

		//	워드랩이 일어나는지 여부 체크.
		string labelText = mLabelMsg.text;
		// Loads this label's settings into NGUIText before measuring.
		mLabelMsg.UpdateNGUIText();
		int charRemovalCount = NGUIText.CalculateOffsetToFit(labelText);
		if (charRemovalCount > 0 && labelText.Length > 0) {
			// Drops two extra characters to make room for "..". For example, length 20 with 5 over
			// keeps 13 and gives 15. The clamp keeps at least one character.
			mLabelMsg.text = labelText.Substring(0, labelText.Length - Mathf.Clamp(charRemovalCount + 2, 0, labelText.Length - 1)) + "..";
		}
	}
}
