// Stand-in for iOS Native (Stan's Assets) notifications and locale (IOSNotificationController, IOSNativeUtility, ...): no push token and no locale ever arrive.
using System;

public class IOSNotificationDeviceToken
{
    public string tokenString = string.Empty;
}

public class ISN_LocalNotification { }

public class ISN_Locale
{
    public string CountryCode = string.Empty;
}

public static class IOSNotificationController
{
    public static event Action<IOSNotificationDeviceToken> OnDeviceTokenReceived = delegate { };
    public static event Action<ISN_Result> OnNotificationScheduleResult = delegate { };
}

public static class IOSNativeUtility
{
    public static event Action<ISN_Locale> OnLocaleLoaded = delegate { };
}
