// Pages the web view opens.
public enum eWEBVIEW_URL
{
	FACEBOOK_REVOLT3_MAIN,
}
