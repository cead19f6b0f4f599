// Stand-in for the vendor's web service, which can't be had here: a small HTTP server on 127.0.0.1 (a free port)
// answering the endpoints SollaVex.Internet calls from the files of one folder. GET …/<name> answers the file
// <name> or <name>.json; POST …/protections_add keeps the form field "protections" in protections_add.json;
// POST …/post/user/login/get checks the user against users.json. The licence endpoint always refuses.
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PelrivikServiceStandIn
{
    public sealed class LocalPelrivikService : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public LocalPelrivikService(string folder)
        {
            Folder = folder;
            _listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(AcceptAsync);
        }

        /// <summary>The service's address, for the program's setting.</summary>
        public string Address { get; }

        public string Folder { get; }

        /// <summary>Each request as "METHOD /path", in the order they came.</summary>
        public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();

        public void Dispose()
        {
            _listener.Stop();
        }

        private async Task AcceptAsync()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    // stopped
                    return;
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var head = ReadHead(stream).Split(new[] { "\r\n" }, StringSplitOptions.None);
                var start = head[0].Split(' ');
                var headers = head.Skip(1).Where(l => l.Contains(':'))
                    .ToDictionary(l => l.Substring(0, l.IndexOf(':')).Trim().ToLowerInvariant(), l => l.Substring(l.IndexOf(':') + 1).Trim());

                if (headers.TryGetValue("expect", out var expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                {
                    Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                }

                var body = new byte[headers.TryGetValue("content-length", out var length) ? int.Parse(length) : 0];
                for (var read = 0; read < body.Length;)
                {
                    var n = stream.Read(body, read, body.Length - read);
                    if (n == 0) break;
                    read += n;
                }

                // "//wp-json" (a base address ending in "/" plus "/") stands for "/wp-json"
                var path = Regex.Replace(start[1].Split('?')[0], "/{2,}", "/");
                Requests.Enqueue(start[0] + " " + path);
                Answer(stream, start[0], path, HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body)));
            }
        }

        private void Answer(Stream stream, string method, string path, NameValueCollection form)
        {
            var name = path.Substring(path.LastIndexOf('/') + 1);

            if (method == "POST" && path == "/post/user/login/get")
            {
                var user = JArray.Parse(File.ReadAllText(Path.Combine(Folder, "users.json")))
                    .FirstOrDefault(u => (string)u["username"] == form["username"] && (string)u["password"] == form["password"]);
                Json(stream, user == null
                    ? new { status = "error", error_description = "Nieprawidłowy użytkownik lub hasło" } as object
                    : new { status = "ok", userid = (string)user["userid"], username = (string)user["username"] });
            }
            else if (method == "POST" && name == "protections_add")
            {
                File.WriteAllText(Path.Combine(Folder, "protections_add.json"), form["protections"]);
                Json(stream, new { status = "ok" });
            }
            else if (method == "GET" && path == "/wp-json/pelrivik/v2/license/proton")
            {
                // a licence server stand-in: always refuses, hands out no code
                Json(stream, new { status = "error", error_description = "Licencja nie może zostać aktywowana (serwer zastępczy)" });
            }
            else if (method == "GET" && name.Length > 0 && File.Exists(Path.Combine(Folder, name)))
            {
                Send(stream, "200 OK", "application/octet-stream", File.ReadAllBytes(Path.Combine(Folder, name)));
            }
            else if (method == "GET" && name.Length > 0 && File.Exists(Path.Combine(Folder, name + ".json")))
            {
                Send(stream, "200 OK", "application/json; charset=utf-8", File.ReadAllBytes(Path.Combine(Folder, name + ".json")));
            }
            else
            {
                Send(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("not found"));
            }
        }

        private static void Json(Stream stream, object value)
        {
            Send(stream, "200 OK", "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));
        }

        private static void Send(Stream stream, string status, string contentType, byte[] body)
        {
            Write(stream, Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Type: {contentType}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
            Write(stream, body);
        }

        private static void Write(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>The request line and headers, read a byte at a time so that the body stays in the stream.</summary>
        private static string ReadHead(Stream stream)
        {
            var head = new StringBuilder();
            int b;
            while (!head.ToString().EndsWith("\r\n\r\n", StringComparison.Ordinal) && (b = stream.ReadByte()) >= 0)
            {
                head.Append((char)b);
            }
            return head.ToString();
        }
    }
}
