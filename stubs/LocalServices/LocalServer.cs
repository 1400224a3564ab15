/*
 * Local stand-in for the outside services the add-in calls, on one HttpListener (loopback only):
 *  - the trip-curve service (POST .../GetCurves): computes each requested breaker's
 *    time-current band (see CurveService);
 *  - the update server (GET api/v1/getversion/[version], GET api/v1/update[/beta]): answers from
 *    the versions and update files it was started with;
 *  - the statistics endpoint (POST api/v1/stats): keeps every posted body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    /// <summary>
    /// One release the update server knows; IsBeta releases are served from update/beta.
    /// </summary>
    public class ReleaseInfo
    {
        public int Id { get; set; }
        public Version VersionNumber { get; set; }
        public bool IsBeta { get; set; }
        public DateTime? Date { get; set; }
        public IList<string> Changes { get; set; } = new List<string>();
    }

    public class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<JObject> _receivedStats = new List<JObject>();

        public LocalServer(int port)
        {
            Port = port;
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public int Port { get; }
        public string BaseUrl => $"http://127.0.0.1:{Port}/";

        /// <summary>appSettings values that point the add-in's clients at this server.</summary>
        public string CurveServiceUrl => BaseUrl + "CBT/Services/CoordinationCurveService.svc/GetCurves";
        public string UpdateServerUrl => BaseUrl + "api/v1/";
        public string StatsUrl => BaseUrl + "api/v1/stats";

        public List<ReleaseInfo> Releases { get; } = new List<ReleaseInfo>();
        public string UpdateFile { get; set; }
        public string BetaUpdateFile { get; set; }

        /// <summary>Bodies posted to the statistics endpoint, in the order received.</summary>
        public IList<JObject> ReceivedStats
        {
            get { lock (_receivedStats) return _receivedStats.ToList(); }
        }

        /// <summary>A port no listener holds at the moment of the call.</summary>
        public static int GetFreePort()
        {
            var tcpListener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            tcpListener.Start();
            var port = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
            tcpListener.Stop();
            return port;
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Listen);
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = request.Url.AbsolutePath.Trim('/');
                Console.WriteLine($"{DateTime.Now:T} {request.HttpMethod} /{path}");
                if (request.HttpMethod == "POST" && path.EndsWith("/GetCurves", StringComparison.OrdinalIgnoreCase))
                    WriteJson(response, CurveService.GetCurves(JObject.Parse(ReadBody(request))));
                else if (request.HttpMethod == "POST" && path == "api/v1/stats")
                    KeepStats(response, JObject.Parse(ReadBody(request)));
                else if (request.HttpMethod == "GET" && (path == "api/v1/getversion" || path.StartsWith("api/v1/getversion/")))
                    WriteJson(response, GetVersions(path.Substring("api/v1/getversion".Length).Trim('/')));
                else if (request.HttpMethod == "GET" && path == "api/v1/update")
                    WriteFile(response, UpdateFile);
                else if (request.HttpMethod == "GET" && path == "api/v1/update/beta")
                    WriteFile(response, BetaUpdateFile);
                else
                    response.StatusCode = (int)HttpStatusCode.NotFound;
            }
            catch (JsonException exception)
            {
                response.StatusCode = (int)HttpStatusCode.BadRequest;
                Console.WriteLine(exception.Message);
            }
            catch (Exception exception)
            {
                response.StatusCode = (int)HttpStatusCode.InternalServerError;
                Console.WriteLine(exception);
            }
            finally
            {
                response.Close();
            }
        }

        /// <summary>
        /// With a version: the releases newer than it; without: every release. Newest first.
        /// </summary>
        private IList<ReleaseInfo> GetVersions(string version)
        {
            var releases = Releases.OrderByDescending(n => n.VersionNumber);
            return string.IsNullOrEmpty(version)
                ? releases.ToList()
                : releases.Where(n => n.VersionNumber > Version.Parse(version)).ToList();
        }

        private void KeepStats(HttpListenerResponse response, JObject stats)
        {
            lock (_receivedStats) _receivedStats.Add(stats);
            Console.WriteLine($"stats from {stats["AppKey"]}: {(stats["Stats"] as JArray)?.Count ?? 0} record(s)");
            response.StatusCode = (int)HttpStatusCode.NoContent;
        }

        private static string ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private static void WriteJson(HttpListenerResponse response, object value)
        {
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, new Newtonsoft.Json.Converters.VersionConverter()));
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static void WriteFile(HttpListenerResponse response, string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
                return;
            }
            var bytes = File.ReadAllBytes(path);
            response.ContentType = "application/octet-stream";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
