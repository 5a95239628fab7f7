using Boomlagoon.JSON;

public class Updateuser : Protocol
{
	public Updateuser(int gem, int ver, int vip_level, int vip_exp)
	{
		SetUrl("/user/update");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("gem", gem);
		jsonBuff.Add("ver", ver);
		jsonBuff.Add("vip_level", vip_level);
		jsonBuff.Add("vip_exp", vip_exp);
		SetBody(jsonBuff.ToString());
	}
}
