using Boomlagoon.JSON;

public class CarSelect : Protocol
{
	public CarSelect(int index)
	{
		SetUrl("/car/select");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("index", index);
		SetBody(jsonBuff.ToString());
	}
}
