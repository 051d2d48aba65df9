// Stand-in for Google's spreadsheet export and the other web hosts: a loopback HTTP server serving files from a folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace WebStandIn {
    // .../export?id=I&gid=G&exportFormat=tsv is served from <folder>/I/G.tsv, any other path from the file under
    // <folder>; 404 when missing. Point UNITY_WEB_HOST at Url to route the game's requests here.
    public class LoopbackWebServer : IDisposable {
        readonly string folder;
        HttpListener listener;

        public LoopbackWebServer(string folder) { this.folder = Path.GetFullPath(folder); }

        public string Url { get; private set; }

        public void Start() {
            Url = "http://127.0.0.1:" + FreePort();
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(() => Serve(listener));
        }

        public void Dispose() { listener?.Close(); }

        static int FreePort() {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int p = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return p;
        }

        async Task Serve(HttpListener l) {
            while (l.IsListening) {
                HttpListenerContext context;
                try { context = await l.GetContextAsync(); }
                catch (Exception) { return; }
                Respond(context);
            }
        }

        void Respond(HttpListenerContext context) {
            HttpListenerResponse response = context.Response;
            try {
                string path = FilePath(context.Request);
                byte[] body = path != null && File.Exists(path) ? File.ReadAllBytes(path) : null;
                if (body == null) {
                    response.StatusCode = 404;
                } else {
                    response.ContentType = path.EndsWith(".json") ? "application/json" : "text/plain; charset=utf-8";
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
                response.Close();
            }
            catch (Exception) {
                // The client went away: drop this response and keep serving.
                response.Abort();
            }
        }

        string FilePath(HttpListenerRequest request) {
            string relative = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
            if (relative.EndsWith("/export"))
                relative = request.QueryString["id"] + "/" + request.QueryString["gid"] + ".tsv";
            string full = Path.GetFullPath(Path.Combine(folder, relative));
            return full.StartsWith(folder + Path.DirectorySeparatorChar) ? full : null;
        }
    }
}
