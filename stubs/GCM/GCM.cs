// Stand-in for unity-gcm (kobakei, extended by the project): a device without push; nothing arrives, notifications are off until SetNotificationsEnabled turns them on (the plugin keeps the switch in the app's preferences: PlayerPrefs), and IsRegistered answers true with an empty id so waits end and no token is sent.
using System;
using System.Collections.Generic;

public static class GCM
{
    public static void Initialize() { }

    public static void Register(params string[] senderIds) { }

    public static bool IsRegistered() => true;

    public static string GetRegistrationId() => string.Empty;

    public static void SetErrorCallback(Action<string> onError) { }

    public static void SetMessageCallback(Action<Dictionary<string, object>> onMessage) { }

    public static void SetRegisteredCallback(Action<string> onRegistered) { }

    public static void SetUnregisteredCallback(Action<string> onUnregistered) { }

    public static void SetDeleteMessagesCallback(Action<int> onDeleteMessages) { }

    public static void SetAppRunned(bool running) { }

    public static bool GetNotificationsEnabled() => UnityEngine.PlayerPrefs.GetInt("GCM.NotificationsEnabled", 0) == 1;

    public static void SetNotificationsEnabled(bool enabled) { UnityEngine.PlayerPrefs.SetInt("GCM.NotificationsEnabled", enabled ? 1 : 0); }

    public static void SendNotification(int id, long delaySeconds, string title, string text) { }

    public static void ClearAllNotifications() { }
}
