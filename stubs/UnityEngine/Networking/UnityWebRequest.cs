// Stand-in for UnityEngine.Networking.UnityWebRequest: real HTTP on a background task, finished on the main thread;
// the setting UNITY_WEB_HOST (read at send) replaces scheme, host and port of the request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking {
    public class UnityWebRequest : IDisposable {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        readonly CancellationTokenSource cts = new CancellationTokenSource();
        UnityWebRequestAsyncOperation operation;
        volatile float received;

        public string url;
        public string method;
        public DownloadHandler downloadHandler;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() }; }

        public bool isDone { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public float downloadProgress { get { return isDone ? 1 : received; } }

        public void SetRequestHeader(string name, string value) { headers[name] = value; }

        public UnityWebRequestAsyncOperation SendWebRequest() {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent");
            operation = new UnityWebRequestAsyncOperation();
            string host = Environment.GetEnvironmentVariable("UNITY_WEB_HOST");
            Task.Run(() => Run(host));
            return operation;
        }

        async Task Run(string host) {
            long code = 0;
            byte[] body = null;
            string err = null;
            try {
                Uri uri = new Uri(url), h = string.IsNullOrEmpty(host) ? null : new Uri(host);
                // Only the scheme, host and port come from UNITY_WEB_HOST. The request's path and
                // query are kept, and any path in the setting is ignored. Unity's class has no
                // such redirect.
                if (h != null) uri = new UriBuilder(uri) { Scheme = h.Scheme, Host = h.Host, Port = h.Port }.Uri;
                using HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), uri);
                foreach (KeyValuePair<string, string> kv in headers) req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                using HttpResponseMessage res = await client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cts.Token);
                code = (long)res.StatusCode;
                long total = res.Content.Headers.ContentLength ?? -1;
                MemoryStream ms = new MemoryStream();
                byte[] buf = new byte[16384];
                using Stream s = await res.Content.ReadAsStreamAsync(cts.Token);
                for (int n; (n = await s.ReadAsync(buf, 0, buf.Length, cts.Token)) > 0;) {
                    ms.Write(buf, 0, n);
                    if (total > 0) received = Math.Min(1f, (float)ms.Length / total);
                }
                body = ms.ToArray();
                if (code >= 400) err = "HTTP/1.1 " + code + " " + res.ReasonPhrase;
            } catch (Exception e) {
                err = e is OperationCanceledException ? "Request aborted" : "Cannot connect to destination host (" + e.Message + ")";
            }
            Engine.Post(() => {
                error = err;
                isHttpError = code >= 400;
                isNetworkError = err != null && code < 400;
                if (body != null) downloadHandler?.Receive(body);
                isDone = true;
                operation.Finish();
            });
        }

        public void Dispose() { if (!isDone) cts.Cancel(); }
    }
}
