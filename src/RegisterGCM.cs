using Boomlagoon.JSON;

public class RegisterGCM : Protocol
{
	public RegisterGCM(string token, string device, string lang)
	{
		SetUrl("/user/register_gcm");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("token", token);
		jsonBuff.Add("device", device);
		jsonBuff.Add("lang", lang);
		SetBody(jsonBuff.ToString());
	}
}
