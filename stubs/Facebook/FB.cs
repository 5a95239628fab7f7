// Stand-in for the Facebook SDK for Unity 7.x (Facebook.Unity.FB): a device without Facebook; never initialised, never logged in, every call answers through its callback with a cancelled or error result.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE,
    }

    public sealed class FB
    {
        private FB() { }

        public static bool IsInitialized => false;

        public static bool IsLoggedIn => false;

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { }

        public static void LogOut() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            callback?.Invoke(FacebookResult.Cancel());
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            callback?.Invoke(FacebookResult.Cancel());
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            callback?.Invoke(FacebookResult.Fail());
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            callback?.Invoke(FacebookResult.Fail());
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            callback?.Invoke(FacebookResult.Cancel());
        }

        public sealed class Mobile
        {
            private Mobile() { }

            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
            {
                callback?.Invoke(FacebookResult.Cancel());
            }
        }

        public sealed class Canvas
        {
            private Canvas() { }

            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
            {
                callback?.Invoke(FacebookResult.Fail());
            }
        }
    }
}
