using Boomlagoon.JSON;

public class MsgList : Protocol
{
	public MsgList()
	{
		SetUrl("/user/messageList");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("dummy", 1);
		SetBody(jsonBuff.ToString());
	}
}
