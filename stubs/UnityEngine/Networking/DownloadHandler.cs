// Stand-in for UnityEngine.Networking.DownloadHandler: a finished request's body as bytes and as UTF-8 text.
using System.Text;

namespace UnityEngine.Networking {
    public class DownloadHandler {
        public byte[] data { get; private set; }
        public string text { get { return data == null ? "" : new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }

        internal void Receive(byte[] body) { data = body; }
    }
}
