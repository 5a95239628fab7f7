/*
 * A Unity component that registers itself as a static singleton in Awake and clears its cached
 * IDs. When the OneSignal flag is set, Start initializes the OneSignal SDK and stores the user ID
 * and push token the SDK reports back through a callback.
 */
using UnityEngine;
using MyData.Data;
using MyData;
using LitJson;

/// <summary>
/// Manage Push
/// </summary>
public class PushManager : MonoBehaviour
{
	private static PushManager instance_ = null;
	public static PushManager Instance { get { return instance_; } }

    [SerializeField]
	private bool m_UsingOneSignal = true;
    [SerializeField]
    private string m_OneSignalID = "YOUR_ONESIGNAL_APP_ID";
    [SerializeField]
    private string m_GoogleProjectID = "YOUR_GOOGLE_PROJECT_NUMBER";

    private string m_UserID = string.Empty;
	private string m_PushToken = string.Empty;

    private bool m_isSendLocalPush = false;

    void Awake()
    {
        // This is set in Awake so Instance exists before any Start runs. A later instance
        // overwrites it.
        instance_ = this;


        Init();
    }

	void Start()
	{
		if(m_UsingOneSignal)
		{
            // The None option keeps the SDK from displaying notifications that arrive while the
            // app is in focus.
            OneSignal.StartInit(m_OneSignalID, m_GoogleProjectID).
                InFocusDisplaying(OneSignal.OSInFocusDisplayOption.None).
                HandleNotificationOpened(EventHandleNotificationOpened).
                EndInit();

            // EventGetUserID receives the IDs once the SDK has them and fills the fields that Init
            // cleared.
            OneSignal.IdsAvailable(EventGetUserID);
		}
	}

    void Init()
    {
        m_UserID = string.Empty;
        m_PushToken = string.Empty;

        m_isSendLocalPush = false;
    }

	/// <summary>
	/// 핸드폰마다 구별되는 푸씨 번호를 받아오는 함수 (Unique 값)
	/// </summary>
	/// <param name="strUserID"></param>
	/// <param name="strPushToken"></param>
	void EventGetUserID(string strUserID, string strPushToken)
	{
		if (!m_UsingOneSignal) return;

        m_UserID = strUserID;
        m_PushToken = strPushToken;

        Debug.Log("OneSignal UserID = " + m_UserID);
        Debug.Log("OneSignal PushToken = " + m_PushToken);		
	}

    void EventHandleNotificationOpened(OSNotificationOpenedResult result)
    {
		if (!m_UsingOneSignal) return;
		if (!Revolt3.GameManager.Instance.ReceiveUserData) return;
    }
}
