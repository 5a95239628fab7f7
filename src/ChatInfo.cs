/*
 * Holds one chat line's sender name, text and message level, and derives display strings and a
 * color from them. GetEditedName prefixes the name by level. GetClampedName shortens the name and
 * then reuses GetEditedName. GetColor picks a color from the ChattingMgr singleton, first by level
 * and then by sender.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Library;

public class ChatInfo {
    private string name;	//	닉네임.
	public string msg;	//	실제 채팅 메시지.
	public ChattingMgr.eMSG_LEVEL msgLevel;	//	메시지 종류.

	public ChatInfo(string _name, string _msg) {
		name = _name;
		msg = _msg;
		msgLevel = ChattingMgr.eMSG_LEVEL.NORMAL;
	}

	public ChatInfo(string _name, string _msg, ChattingMgr.eMSG_LEVEL _msgLevel) {
		name = _name;
		msg = _msg;
		msgLevel = _msgLevel;
	}

	//	귓말일 땐 from, to를 덧붙여줘야하므로.
	public string GetEditedName() {
		if ( msgLevel == ChattingMgr.eMSG_LEVEL.SYSTEM )
			return string.Empty;
		else if ( msgLevel == ChattingMgr.eMSG_LEVEL.WHISPER )
			return "from " + name;
		else if ( msgLevel == ChattingMgr.eMSG_LEVEL.MY_WHISPER )
			return "to " + name;
		else
			return name;
	}

	//	최대 문자수에 따라 잘라낸 문자열을 얻어낸다.
	public string GetClampedName(int maxLength = 4) {
		string originalName = name;
		if ( name.Length > maxLength ) {
			// Example: with maxLength 4, the name "Racer01" becomes "Race~". A name of four or
			// fewer characters is left as it is.
			name = string.Format("{0}~", name.Substring(0, maxLength));
		}
		string returnString = GetEditedName();
		// The field is restored so the shortening only affects the returned string and not later
		// calls such as GetColor.
		name = originalName;
		return returnString;
	}

	//	말풍선 색상을 얻어낸다.
	public Color GetColor() {
		// The checks run in order, so a whisper from a GM name still gets the whisper color.
		if ( msgLevel == ChattingMgr.eMSG_LEVEL.SYSTEM || msgLevel == ChattingMgr.eMSG_LEVEL.NOTICE ) {
			return Singleton<ChattingMgr>.Instance.colorSystemMsg;
		}
		else if ( msgLevel == ChattingMgr.eMSG_LEVEL.WHISPER || msgLevel == ChattingMgr.eMSG_LEVEL.MY_WHISPER ) {
			return Singleton<ChattingMgr>.Instance.colorWhisper;
		}
		else if ( Singleton<ChattingMgr>.Instance.IsGMName(name) ) {
			return Singleton<ChattingMgr>.Instance.colorGMChat;
		}
		else if ( name == GameManager.Instance.UserData.Nickname ) {
			return Singleton<ChattingMgr>.Instance.colorMyChat;
		}
		else {
			return Singleton<ChattingMgr>.Instance.colorDefault;
		}
	}
}
