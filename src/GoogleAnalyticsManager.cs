/*
 * Wraps a serialized GoogleAnalyticsV4 reference so callers can start and stop a session, set the
 * bundle version and log events and transactions. When the reference is unassigned, Init logs an
 * error and every other call quietly does nothing.
 */
using UnityEngine;
using MyData.Data;

public class GoogleAnalyticsManager : MonoBehaviour
{
    [SerializeField]
    private GoogleAnalyticsV4 m_GoogleAnalytics;

    public void Init()
    {
        if (m_GoogleAnalytics == null)
        {
            Debug.LogError("Don't Find Googgle Analytics GameObject!!");
            return;
        }

        m_GoogleAnalytics.StartSession();
        Debug.Log("GA StartSession()");
    }
    public void Rel()
    {
        if (m_GoogleAnalytics != null)
        {
            m_GoogleAnalytics.StopSession();
        }

        Debug.Log("GA StopSession()");
    }


    public void LogEvent(string Category, string Action, string Label, float Value)
    {
        if (m_GoogleAnalytics != null)
        {
            // The cast truncates toward zero, so a Value of 2.9 is logged as 2.
            m_GoogleAnalytics.LogEvent(Category, Action, Label, (long)Value);
        }
    }

    public void SetVersion(string version)
    {
        if (m_GoogleAnalytics != null)
            m_GoogleAnalytics.bundleVersion = version;
    }

    public void LogTransaction(string strItem, double dAmount, string strCurrency)
    {
        if (m_GoogleAnalytics != null)
        {
            // The category is always the PAYMENT name, whatever item is passed.
            m_GoogleAnalytics.LogTransaction(strItem, eANAL_CATEGORY.PAYMENT.ToString(), dAmount, 0, 0, strCurrency);
        }
    }
}
