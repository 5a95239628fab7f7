using Boomlagoon.JSON;

public class Receipt : Protocol
{
	public Receipt()
	{
		SetUrl("/shop/receipt");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("dummy", 1);
		SetBody(jsonBuff.ToString());
	}
}
