// Stand-in for the OneSignal Unity SDK 2.x: a device without push; init calls are accepted, IdsAvailable answers an empty player id and no push token, no notification is ever opened.
public class OneSignal
{
    public enum OSInFocusDisplayOption
    {
        None,
        InAppAlert,
        Notification,
    }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public delegate void IdsAvailableCallback(string playerID, string pushToken);

    public class UnityBuilder
    {
        public UnityBuilder InFocusDisplaying(OSInFocusDisplayOption display) => this;

        public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate) => this;

        public void EndInit() { }
    }

    public static UnityBuilder StartInit(string appID, string googleProjectNumber = null) => new UnityBuilder();

    public static void IdsAvailable(IdsAvailableCallback inIdsAvailableDelegate)
    {
        inIdsAvailableDelegate?.Invoke(string.Empty, null);
    }
}

public class OSNotificationOpenedResult { }
