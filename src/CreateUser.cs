using Boomlagoon.JSON;

public class CreateUser : Protocol
{
	public CreateUser(string name, string pwd, string pid, string json)
	{
		SetUrl("/user/create");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("id", name);
		jsonBuff.Add("pwd", pwd);
		jsonBuff.Add("pid", pid);
		jsonBuff.Add("data", JSONObject.Parse(json));
		SetBody(jsonBuff.ToString());
	}
}
