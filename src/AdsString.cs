// Ad placement ids.
public static class AdsString
{
	// Unity Ads placement of the rewarded video.
	public const string UnityAds_RewardVideoZone = "rewardedVideo";
}
