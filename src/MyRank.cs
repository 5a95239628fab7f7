using Boomlagoon.JSON;

public class MyRank : Protocol
{
	public MyRank(string pid, string nick, int point)
	{
		SetUrl("/rank/my_rank");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("pid", pid);
		jsonBuff.Add("nick", nick);
		jsonBuff.Add("point", point);
		SetBody(jsonBuff.ToString());
	}
}
