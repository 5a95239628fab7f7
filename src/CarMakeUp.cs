using Boomlagoon.JSON;

public class CarMakeUp : Protocol
{
	public CarMakeUp(MakeUpParam[] param)
	{
		SetUrl("/car/makeup");

		JSONObject jsonBuff = new JSONObject();
		JSONArray jsonArray = new JSONArray();
		if (param != null)
		{
			for (int i = 0; i < param.Length; i++)
			{
				JSONObject obj = new JSONObject();
				obj.Add("id", param[i].id);
				obj.Add("decal", param[i].decal);

				JSONArray rgb = new JSONArray();
				if (param[i].rgb != null)
				{
					for (int j = 0; j < param[i].rgb.Length; j++)
					{
						rgb.Add(new JSONValue(param[i].rgb[j]));
					}
				}
				obj.Add("rgb", rgb);
				jsonArray.Add(obj);
			}
		}

		jsonBuff.Add("param", jsonArray);
		SetBody(jsonBuff.ToString());
	}
}
