using Boomlagoon.JSON;

public class RankList : Protocol
{
	public RankList(int type, int kind, bool top100)
	{
		SetUrl("/rank/list");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("type", type);
		jsonBuff.Add("kind", kind);
		jsonBuff.Add("top100", top100);
		SetBody(jsonBuff.ToString());
	}
}
