using Boomlagoon.JSON;

public class Multifriendraceinvitationlist : Protocol
{
	public Multifriendraceinvitationlist()
	{
		SetUrl("/multi/friendrace_invitation_list");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("dummy", 1);
		SetBody(jsonBuff.ToString());
	}
}
