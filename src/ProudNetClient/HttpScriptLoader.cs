using UnityEngine;

namespace ProudNetClient
{
    // The shipped game loaded its HttpBase from an encrypted assembly (AssemblyScript, GainedKey, GainedIv);
    // here that assembly's source, HttpProtocol, is part of the build.
    public class HttpScriptLoader : MonoBehaviour
    {
        public static HttpScriptLoader Instance = null;

        public TextAsset AssemblyScript { get; set; }
        public string GainedKey { get; set; }
        public string GainedIv { get; set; }

        private HttpBase m_http = null;

        void Awake()
        {
            Instance = this;
        }

        public void Init()
        {
            m_http = new HttpProtocol();
        }

        public HttpBase GetHttp()
        {
            return m_http;
        }
    }
}
