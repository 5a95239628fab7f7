using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Boomlagoon.JSON;

namespace ProudNetClient
{
    // Sends the game's requests to its HTTP server: a POST of the request's JSON body to
    // base URL + path + "?seed=..&key=..&accesstoken=..", whose reply is {"result": <NetworkManager.HttpResult>, ...fields}.
    public class HttpController : MonoBehaviour
    {
        // NetworkManager.HttpResult values for failures found here.
        private const int ERR_HTTP_ERROR = (int)Revolt3.NetworkManager.HttpResult.ERR_HTTP_ERROR;
        private const int HTTP_TIME_OUT = (int)Revolt3.NetworkManager.HttpResult.HTTP_TIME_OUT;

        public static HttpController Instance = null;

        public Action<int, string> ErrorCallback = null;
        public Action<bool, bool> ShowLoading = null;

        private string m_url = string.Empty;
        private string m_urlKey = string.Empty;
        private float m_timeout = 0f;

        void Awake()
        {
            Instance = this;
        }

        public void Initialize(string url, string urlKey, float timeout)
        {
            m_url = url.TrimEnd('/');
            m_urlKey = urlKey ?? string.Empty;
            m_timeout = timeout;
        }

        public static void SetAccesstoken(string token)
        {
            Protocol.access_token = token;
        }

        public void Connect(string id, string pid, string pw, string deviceId, Listener.Callback callback)
        {
            JSONObject jsonBuff = new JSONObject();
            jsonBuff.Add("id", id);
            jsonBuff.Add("pid", pid);
            jsonBuff.Add("pwd", pw);
            jsonBuff.Add("device", deviceId);

            Protocol login = new Protocol();
            login.SetUrl("/user/login");
            login.SetBody(jsonBuff.ToString());
            Send(login, new Listener((err, json) =>
            {
                if (err == 0 && json.ContainsKey("shard_num"))
                {
                    Protocol.shard_num = (int)json.GetNumber("shard_num");
                }
                callback(err, json);
            }), true);
        }

        public void Send(Protocol protocol, Listener listener, bool showLoading = true)
        {
            StartCoroutine(CoSend(protocol, listener, showLoading));
        }

        IEnumerator CoSend(Protocol protocol, Listener listener, bool showLoading)
        {
            string query = HttpScriptLoader.Instance.GetHttp().GetCryptoKey(Protocol.access_token, m_urlKey);
            string url = m_url + protocol.Url + "?" + query + "&accesstoken=" + Uri.EscapeDataString(Protocol.access_token ?? string.Empty);
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers["Content-Type"] = "application/json";

            if (showLoading && ShowLoading != null)
            {
                ShowLoading(true, true);
            }

            WWW www = new WWW(url, Encoding.UTF8.GetBytes(protocol.Body), headers);
            float start = Time.realtimeSinceStartup;
            while (!www.isDone && (m_timeout <= 0f || Time.realtimeSinceStartup - start < m_timeout))
            {
                yield return null;
            }

            int err;
            string desc = null;
            JSONObject json = null;
            if (!www.isDone)
            {
                err = HTTP_TIME_OUT;
                desc = "timeout: " + protocol.Url;
            }
            else if (!string.IsNullOrEmpty(www.error))
            {
                err = ERR_HTTP_ERROR;
                desc = www.error + ": " + protocol.Url;
            }
            else
            {
                json = JSONObject.Parse(www.text);
                if (json != null && json.ContainsKey("result"))
                {
                    err = (int)json.GetNumber("result");
                }
                else
                {
                    err = ERR_HTTP_ERROR;
                    desc = "no result in the reply to " + protocol.Url + ": " + www.text;
                    json = null;
                }
            }
            www.Dispose();

            if (showLoading && ShowLoading != null)
            {
                ShowLoading(false, true);
            }
            if (desc != null && ErrorCallback != null)
            {
                ErrorCallback(err, desc);
            }
            listener.OnReceive(err, json);
        }
    }
}
