using Boomlagoon.JSON;

public class NickChange : Protocol
{
	public NickChange(string nickname)
	{
		SetUrl("/user/nick_change");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("nickname", nickname);
		SetBody(jsonBuff.ToString());
	}
}
