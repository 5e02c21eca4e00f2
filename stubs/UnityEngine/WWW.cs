// Stand-in for UnityEngine.WWW and WWWForm: real HTTP through HttpClient on a background task; asset bundles have no host here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        sealed class Field { internal string name, fileName, mime; internal byte[] data; internal bool binary; }
        readonly List<Field> m_fields = new List<Field>();
        readonly string m_boundary = "----UnityFormBoundary" + Guid.NewGuid().ToString("N").Substring(0, 16);

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { m_fields.Add(new Field { name = fieldName, data = (e ?? Encoding.UTF8).GetBytes(value ?? "") }); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_fields.Add(new Field { name = fieldName, data = contents ?? new byte[0], fileName = fileName ?? fieldName + ".dat", mime = mimeType ?? "application/octet-stream", binary = true });
        }

        bool Multipart { get { return m_fields.Exists(f => f.binary); } }
        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string> { { "Content-Type", Multipart ? "multipart/form-data; boundary=\"" + m_boundary + "\"" : "application/x-www-form-urlencoded" } };
            }
        }
        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                if (!Multipart)
                {
                    for (int i = 0; i < m_fields.Count; i++)
                    {
                        var s = (i > 0 ? "&" : "") + WWW.EscapeURL(m_fields[i].name) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(m_fields[i].data));
                        var b = Encoding.ASCII.GetBytes(s); ms.Write(b, 0, b.Length);
                    }
                    return ms.ToArray();
                }
                void W(string s) { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (var f in m_fields)
                {
                    W("--" + m_boundary + "\r\n");
                    if (f.binary)
                        W("Content-Disposition: form-data; name=\"" + f.name + "\"; filename=\"" + f.fileName + "\"\r\nContent-Type: " + f.mime + "\r\n\r\n");
                    else
                        W("Content-Disposition: form-data; name=\"" + f.name + "\"\r\nContent-Type: text/plain; charset=\"utf-8\"\r\n\r\n");
                    ms.Write(f.data, 0, f.data.Length);
                    W("\r\n");
                }
                W("--" + m_boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }

    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(120) };
        readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        volatile bool m_done;
        byte[] m_bytes = new byte[0];
        string m_error;
        AssetBundle m_bundle;
        Texture2D m_texture;
        Dictionary<string, string> m_responseHeaders = new Dictionary<string, string>();

        public string url { get; private set; }

        public WWW(string url) { Start(url, null, null); }
        public WWW(string url, WWWForm form) { Start(url, form?.data ?? new byte[0], form?.headers); }
        public WWW(string url, byte[] postData) { Start(url, postData, null); }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) { Start(url, postData, headers); }
        WWW() { }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            // No bundle host exists: the bundle is "cached" at once and loads blank assets.
            lock (Caching.s_cached) Caching.s_cached.Add(url + "#" + version);
            string name = url ?? "";
            name = name.Substring(name.LastIndexOf('/') + 1);
            int q = name.IndexOf('?'); if (q >= 0) name = name.Substring(0, q);
            int dot = name.LastIndexOf('.'); if (dot > 0) name = name.Substring(0, dot);
            return new WWW { url = url, m_bundle = new AssetBundle(name), m_done = true };
        }
        /// <summary>
        /// The crc argument is ignored here; Unity compares a downloaded bundle against a non-zero
        /// crc and reports an error on a mismatch.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return LoadFromCacheOrDownload(url, version); }

        static int s_inFlight;
        /// <summary>For the host: requests still under way (a quitting player's process lets them go out, as a device's does).</summary>
        public static int InFlight { get { return s_inFlight; } }

        void Start(string u, byte[] post, Dictionary<string, string> headers)
        {
            url = u;
            var token = m_cancel.Token;
            Interlocked.Increment(ref s_inFlight);
            Task.Run(async () =>
            {
                try
                {
                    if (u.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    {
                        var path = Uri.UnescapeDataString(u.Substring(7));
                        if (File.Exists(path)) m_bytes = File.ReadAllBytes(path);
                        else m_error = "Couldn't open file " + path;
                        return;
                    }
                    var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, u);
                    if (post != null)
                    {
                        req.Content = new ByteArrayContent(post);
                        string ct = "application/x-www-form-urlencoded";
                        if (headers != null) foreach (var kv in headers) if (kv.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) ct = kv.Value;
                        req.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
                    }
                    if (headers != null)
                        foreach (var kv in headers)
                            if (!kv.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                    using (var resp = await s_http.SendAsync(req, token).ConfigureAwait(false))
                    {
                        m_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        var h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "STATUS", "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase } };
                        foreach (var kv in resp.Headers) h[kv.Key.ToUpperInvariant()] = string.Join(", ", kv.Value);
                        foreach (var kv in resp.Content.Headers) h[kv.Key.ToUpperInvariant()] = string.Join(", ", kv.Value);
                        m_responseHeaders = h;
                        if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested) { m_error = "Aborted"; }
                catch (Exception e) { m_error = e.InnerException?.Message ?? e.Message; }
                finally { m_done = true; Interlocked.Decrement(ref s_inFlight); }
            });
        }

        public bool isDone { get { return m_done; } }
        /// <summary>
        /// In Unity, progress rises from 0 to 1 as data arrives. Here progress and uploadProgress
        /// jump straight from 0 to 1 when the request ends, and bytesDownloaded likewise stays 0
        /// until then.
        /// </summary>
        public float progress { get { return m_done ? 1f : 0f; } }
        public float uploadProgress { get { return m_done ? 1f : 0f; } }
        public int bytesDownloaded { get { return m_done ? m_bytes.Length : 0; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
        public string text
        {
            get
            {
                if (!m_done) return "";
                var s = Encoding.UTF8.GetString(m_bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }
        public Dictionary<string, string> responseHeaders { get { return m_responseHeaders; } }
        public AssetBundle assetBundle { get { return m_bundle; } }
        public Texture2D texture
        {
            get
            {
                if (m_texture is null)
                {
                    int w = 8, h = 8;
                    Texture2D.ImageSize(bytes, ref w, ref h);
                    m_texture = new Texture2D(w, h) { name = url };
                }
                return m_texture;
            }
        }

        public void Dispose()
        {
            if (!m_done) m_cancel.Cancel();
        }

        public static string EscapeURL(string s) { return s == null ? null : WebUtility.UrlEncode(s); }
        /// <summary>
        /// The encoding argument is ignored and UTF-8 is always used; Unity escapes with the
        /// encoding given.
        /// </summary>
        public static string EscapeURL(string s, Encoding e) { return EscapeURL(s); }
        public static string UnEscapeURL(string s) { return s == null ? null : WebUtility.UrlDecode(s); }
    }
}
