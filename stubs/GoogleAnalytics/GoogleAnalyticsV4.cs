// Stand-in for the Google Analytics Unity plugin v4 (GoogleAnalyticsV4): no analytics service; calls are accepted and send nothing.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    [SerializeField]
    public string bundleVersion;

    public void StartSession() { }

    public void StopSession() { }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { }

    public void LogTransaction(string transID, string affiliation, double revenue, double tax, double shipping, string currencyCode) { }
}
