// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is ever ready; Show answers ShowResult.Failed through the result callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }

        public string gamerSid { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady() => false;

        public static bool IsReady(string placementId) => false;

        public static void Show(string placementId = null, ShowOptions showOptions = null)
        {
            showOptions?.resultCallback?.Invoke(ShowResult.Failed);
        }
    }
}
