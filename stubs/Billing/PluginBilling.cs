// Stand-in for the in-house Android billing plugin (com.dorsaren.revolt3global.aosiab.PluginBilling), reached through AndroidJavaClass: a store that sells nothing to this device, so every purchase ends unpaid.
using System.Collections;

namespace UnityEngine
{
    internal static class PluginBilling
    {
        public const string ClassName = "com.dorsaren.revolt3global.aosiab.PluginBilling";

        // The object the plugin answers, as the real one does through UnitySendMessage.
        static string s_Receiver;

        public static void CallStatic(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "billingInit":
                    s_Receiver = args.Length > 0 ? args[0] as string : null;
                    Answer("OnInitBillingOK", "ok");
                    break;
                case "billingInventoryCheck":
                    Answer("OnInventoryCheckOk", "[]");
                    break;
                case "billingPurchaseConsume":
                    Answer("BillingError", "not paid");
                    break;
            }
        }

        // The plugin answers later, not inside the call: deliver on the next frame.
        static void Answer(string methodName, string message)
        {
            GameObject receiver = s_Receiver == null ? null : GameObject.Find(s_Receiver);
            MonoBehaviour host = receiver ? receiver.GetComponent<MonoBehaviour>() : null;
            if (host)
                host.StartCoroutine(Deliver(receiver, methodName, message));
        }

        static IEnumerator Deliver(GameObject receiver, string methodName, string message)
        {
            yield return null;
            if (receiver)
                receiver.SendMessage(methodName, message, SendMessageOptions.DontRequireReceiver);
        }
    }
}
