using Boomlagoon.JSON;

public class CarBuy : Protocol
{
	public CarBuy(int index)
	{
		SetUrl("/car/buy");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("index", index);
		SetBody(jsonBuff.ToString());
	}
}
