public class Protocol
{
	public static int shard_num = 0;
	public static string access_token = string.Empty;

	private string m_url = string.Empty;
	private string m_body = string.Empty;

	public string Url { get { return m_url; } }
	public string Body { get { return m_body; } }

	public void SetUrl(string url)
	{
		m_url = url;
	}

	public void SetBody(string body)
	{
		m_body = body;
	}
}
