// Stand-in for the Unity engine (UnityEngine): WWW really fetching http(s):// and file:// URLs through HttpClient; WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();
        readonly Task m_Task;
        byte[] m_Bytes;
        string m_Error;
        Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        Texture2D m_Texture;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            m_Task = Task.Run(() => Fetch(url, postData, headers));
        }

        async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    m_Bytes = File.ReadAllBytes(uri.LocalPath);
                    return;
                }
                using (HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri))
                {
                    if (postData != null) req.Content = new ByteArrayContent(postData);
                    if (headers != null)
                        foreach (KeyValuePair<string, string> h in headers)
                            if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                                req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (HttpResponseMessage resp = await s_Client.SendAsync(req).ConfigureAwait(false))
                    {
                        byte[] body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        Dictionary<string, string> rh = new Dictionary<string, string>();
                        rh["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Content.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        m_Headers = rh;
                        m_Bytes = body;
                        if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_Bytes = new byte[0];
                m_Error = (e is AggregateException && e.InnerException != null ? e.InnerException : e).Message;
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return m_Task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public float uploadProgress { get { return isDone ? 1f : 0f; } }
        public int bytesDownloaded { get { return isDone && m_Bytes != null ? m_Bytes.Length : 0; } }
        public string error { get { return isDone ? m_Error : null; } }
        public byte[] bytes { get { return isDone ? m_Bytes ?? new byte[0] : new byte[0]; } }
        public string text { get { byte[] b = bytes; return Encoding.UTF8.GetString(b); } }
        public Dictionary<string, string> responseHeaders { get { return isDone ? m_Headers : new Dictionary<string, string>(); } }
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null) { m_Texture = new Texture2D(2, 2); if (isDone) m_Texture.LoadImage(bytes); }
                return m_Texture;
            }
        }
        public Texture2D textureNonReadable { get { return texture; } }
        public AudioClip audioClip { get { return new AudioClip(); } }
        public AudioClip GetAudioClip(bool threeD = false) { return audioClip; }
        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
        public void Dispose() { }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString((s ?? "").Replace('+', ' ')); }
    }

    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        readonly List<Tuple<string, byte[], string, string>> m_Files = new List<Tuple<string, byte[], string, string>>();
        readonly string m_Boundary = "----Revolt3" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { m_Files.Add(Tuple.Create(fieldName, contents, fileName, mimeType)); }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Content-Type", m_Files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=\"" + m_Boundary + "\"" }
                };
            }
        }
        public byte[] data
        {
            get
            {
                if (m_Files.Count == 0)
                {
                    List<string> parts = new List<string>();
                    foreach (KeyValuePair<string, string> f in m_Fields) parts.Add(WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value));
                    return Encoding.UTF8.GetBytes(string.Join("&", parts));
                }
                MemoryStream ms = new MemoryStream();
                Action<string> w = s => { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); };
                foreach (KeyValuePair<string, string> f in m_Fields)
                    w("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
                foreach (Tuple<string, byte[], string, string> f in m_Files)
                {
                    w("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Item1 + "\"; filename=\"" + f.Item3 + "\"\r\nContent-Type: " + f.Item4 + "\r\n\r\n");
                    ms.Write(f.Item2, 0, f.Item2.Length);
                    w("\r\n");
                }
                w("--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}
