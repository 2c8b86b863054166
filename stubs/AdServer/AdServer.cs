// Stand-in for the Draper ad server and the GATS tuning host (no ad service is rebuilt): an HTTP server on
// 127.0.0.1 that answers placement requests with one ad (none for placements starting with "empty"), serves
// that ad's image, counts its view/click/install tracking calls, serves tuning files from a folder under
// /gats/, and reports the counts at /stats.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace AdServerStandIn
{
    public class AdServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string tuningFolder;
        private readonly ConcurrentDictionary<string, int> counts = new ConcurrentDictionary<string, int>();
        private readonly byte[] image = MakePng(320, 480);

        public AdServer(int port, string tuningFolder)
        {
            BaseUrl = "http://127.0.0.1:" + port;
            this.tuningFolder = tuningFolder;
            listener.Prefixes.Add(BaseUrl + "/");
        }

        public string BaseUrl { get; private set; }
        public Action<string> Log { get; set; }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        // "request" (placement requests), "view", "click", "install", "gats".
        public int Count(string kind)
        {
            int n;
            return counts.TryGetValue(kind, out n) ? n : 0;
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    return;
                }
                string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                int status = 200;
                byte[] reply = Answer(context.Request.HttpMethod, path, ref status);
                Log?.Invoke(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + status);
                context.Response.StatusCode = status;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        private byte[] Answer(string method, string[] path, ref int status)
        {
            if (method == "POST" && path.Length == 5 && path[0] == "3")
            {
                counts.AddOrUpdate("request", 1, (k, n) => n + 1);
                return Json(new { ads = path[4].StartsWith("empty") ? new object[0] : new[] { Ad(path[4]) } });
            }
            if (path.Length == 3 && path[0] == "track")
            {
                counts.AddOrUpdate(path[1], 1, (k, n) => n + 1);
                return Encoding.UTF8.GetBytes("ok");
            }
            if (path.Length == 2 && path[0] == "asset")
            {
                return image;
            }
            if (path.Length == 1 && path[0] == "stats")
            {
                return Json(counts.ToDictionary(p => p.Key, p => p.Value));
            }
            if (path.Length == 2 && path[0] == "gats" && tuningFolder != null && File.Exists(Path.Combine(tuningFolder, path[1])))
            {
                counts.AddOrUpdate("gats", 1, (k, n) => n + 1);
                return File.ReadAllBytes(Path.Combine(tuningFolder, path[1]));
            }
            status = 404;
            return Encoding.UTF8.GetBytes("not found");
        }

        private object Ad(string placement)
        {
            string id = placement + "-1";
            return new
            {
                id = id,
                provider = "draper",
                payload = new { asset = BaseUrl + "/asset/" + id + ".png", action = BaseUrl + "/action/" + id, title = "Stand-in ad for " + placement },
                view_track = BaseUrl + "/track/view/" + id,
                click_track = BaseUrl + "/track/click/" + id,
                install_track = BaseUrl + "/track/install/" + id + "?idfa={idfa}"
            };
        }

        private static byte[] Json(object value)
        {
            return JsonSerializer.SerializeToUtf8Bytes(value);
        }

        // A solid-colour RGB PNG of the given size.
        private static byte[] MakePng(int width, int height)
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                byte[] row = new byte[1 + width * 3];
                for (int x = 0; x < width; x++)
                {
                    row[1 + x * 3] = 0x33;
                    row[2 + x * 3] = 0x99;
                    row[3 + x * 3] = 0x33;
                }
                for (int y = 0; y < height; y++)
                {
                    z.Write(row, 0, row.Length);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            byte[] header = BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray();
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in typed)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            png.Write(BigEndian(data.Length), 0, 4);
            png.Write(typed, 0, typed.Length);
            png.Write(BigEndian((int)~crc), 0, 4);
        }

        private static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: AdServer <port> [tuning-folder]");
                return 2;
            }
            using (AdServer server = new AdServer(port, args.Length > 1 ? args[1] : null))
            {
                server.Log = Console.WriteLine;
                server.Start();
                Console.WriteLine("Stand-in ad server on " + server.BaseUrl + " (Ctrl+C to stop)");
                ManualResetEventSlim stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
                stop.Wait();
            }
            return 0;
        }
    }
}
