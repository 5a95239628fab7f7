using Boomlagoon.JSON;

public class CarUpgrade : Protocol
{
	public CarUpgrade(int id, int parts, int slot, string partsType)
	{
		SetUrl("/car/upgrade");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("id", id);
		jsonBuff.Add("parts", parts);
		jsonBuff.Add("slot", slot);
		jsonBuff.Add("partsType", partsType);
		SetBody(jsonBuff.ToString());
	}
}
