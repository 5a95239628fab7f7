using Boomlagoon.JSON;

public class MultiJoin : Protocol
{
	public MultiJoin(string key)
	{
		SetUrl("/multi/join");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("key", key);
		SetBody(jsonBuff.ToString());
	}
}
