using System;
using Boomlagoon.JSON;

namespace ProudNetClient
{
    public class Listener
    {
        public delegate void Callback(int err, JSONObject json);

        // Sees every successful reply before its own listener (NetworkManager reads the daily missions from it).
        public static Action<JSONObject> globalCallback = null;

        private Callback m_callback;

        public Listener(Callback callback)
        {
            m_callback = callback;
        }

        public void OnReceive(int err, JSONObject json)
        {
            if (err == 0 && globalCallback != null)
            {
                globalCallback(json);
            }
            if (m_callback != null)
            {
                m_callback(err, json);
            }
        }
    }
}
