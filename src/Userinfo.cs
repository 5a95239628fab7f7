using Boomlagoon.JSON;

public class Userinfo : Protocol
{
	public Userinfo(long ver, string pic_url)
	{
		SetUrl("/user/info");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("ver", ver);
		jsonBuff.Add("pic_url", pic_url);
		SetBody(jsonBuff.ToString());
	}
}
