using Boomlagoon.JSON;

public class MultiInfo : Protocol
{
	public MultiInfo(string type)
	{
		SetUrl("/multi/info");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("type", type);
		SetBody(jsonBuff.ToString());
	}
}
