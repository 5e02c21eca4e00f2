// Stand-in for the UnityHTTP library (namespace HTTP): the plugin can't be had here, so requests go through HttpClient.
using System;
using System.Collections;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace HTTP
{
    /// <summary>
    /// A form or hashtable becomes a body and content type when the request is built. Send posts it
    /// on a thread-pool task through one shared HttpClient, keeps either the response bytes or the
    /// caught exception, then sets the volatile done flag.
    /// </summary>
    public class Cookie
    {
        public string domain;
        public string path;
        public bool secure;
        public bool scriptAccessible = true;
    }

    public class Response
    {
        public byte[] bytes;
        public string Text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
    }

    /// <summary>One HTTP request; Send starts it in the background, isDone turns true when it ends.</summary>
    public class Request
    {
        static readonly HttpClient client = new HttpClient();

        readonly string method;
        readonly byte[] body;
        readonly string content_type;
        volatile bool done;

        public Uri uri;
        public Response response;
        public Exception exception;

        /// <summary>Sends the form's encoded data with its own content type (urlencoded or multipart).</summary>
        public Request(string method, string url, WWWForm form)
        {
            this.method = method.ToUpperInvariant();
            uri = new Uri(url);
            body = form.data;
            content_type = "application/x-www-form-urlencoded";
            var headers = (object)form.headers as IDictionary;
            if (headers != null && headers["Content-Type"] != null)
                content_type = headers["Content-Type"].ToString();
        }

        /// <summary>Sends the table's keys and values (value.ToString()) urlencoded.</summary>
        public Request(string method, string url, Hashtable data)
        {
            this.method = method.ToUpperInvariant();
            uri = new Uri(url);
            var sb = new StringBuilder();
            foreach (DictionaryEntry e in data)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(Uri.EscapeDataString(e.Key.ToString())).Append('=')
                  .Append(Uri.EscapeDataString(e.Value == null ? "" : e.Value.ToString()));
            }
            body = Encoding.UTF8.GetBytes(sb.ToString());
            content_type = "application/x-www-form-urlencoded";
        }

        public bool isDone { get { return done; } }

        public byte[] bytes { get { return response == null ? null : response.bytes; } }

        public void Send()
        {
            done = false;
            Task.Run(async () =>
            {
                try
                {
                    var msg = new HttpRequestMessage(new HttpMethod(method), uri);
                    if (body != null && method != "GET")
                    {
                        msg.Content = new ByteArrayContent(body);
                        msg.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(content_type);
                    }
                    using (var res = await client.SendAsync(msg))
                        response = new Response { bytes = await res.Content.ReadAsByteArrayAsync() };
                }
                catch (Exception ex) { exception = ex; }
                finally { done = true; }
            });
        }
    }
}
