using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DraneDex.ServicePrograms.Net
{
    /// <summary>
    /// Uploads the usage statistics written by the statistics controller, on each tick, to the
    /// statistics endpoint (appSettings "StatsUrl").
    /// </summary>
    public class SendStatsTimer
    {
        private const string DefaultStatsUrl = "https://updates.example/api/v1/stats";

        /// <summary>
        /// The caller keeps no reference, so started timers are held here for the life of the
        /// process.
        /// </summary>
        private static readonly List<SendStatsTimer> StartedTimers = new List<SendStatsTimer>();

        private readonly string _appKey;
        private readonly AppHttpClient _appHttpClient;
        private readonly AppPaths _appPaths;
        private Timer _timer;
        private int _isSending;

        public SendStatsTimer(string appKey, AppHttpClient appHttpClient, AppPaths appPaths)
        {
            _appKey = appKey;
            _appHttpClient = appHttpClient;
            _appPaths = appPaths;
        }

        public static string StatsUrl => ConfigurationManager.AppSettings["StatsUrl"] ?? DefaultStatsUrl;

        /// <summary>
        /// Ticks every interval milliseconds, the first one interval after the start.
        /// </summary>
        public void Start(int interval)
        {
            lock (StartedTimers)
            {
                _timer?.Dispose();
                _timer = new Timer(_ => SendStats().Wait(), null, interval, interval);
                if (!StartedTimers.Contains(this)) StartedTimers.Add(this);
            }
        }

        /// <summary>
        /// One tick: the statistics file is moved aside before it is read, so lines written
        /// meanwhile go to a new file; the moved file is deleted once the endpoint accepted it and
        /// is sent again on a later tick otherwise.
        /// </summary>
        public async Task SendStats()
        {
            if (Interlocked.Exchange(ref _isSending, 1) == 1) return;
            try
            {
                var statsPath = _appPaths.StatsPath;
                var sendingPath = statsPath + ".sending";
                if (!File.Exists(sendingPath))
                {
                    if (!File.Exists(statsPath)) return;
                    File.Move(statsPath, sendingPath);
                }

                var stats = new JArray(File.ReadAllLines(sendingPath)
                    .Where(line => !string.IsNullOrWhiteSpace(line))
                    .Select(JToken.Parse));
                var body = new JObject { ["AppKey"] = _appKey, ["Stats"] = stats };

                if (await _appHttpClient.PostJsonAsync(StatsUrl, body.ToString(Formatting.None)))
                    File.Delete(sendingPath);
            }
            catch (Exception exception)
            {
                Logger.Logger.Error(exception);
            }
            finally
            {
                Interlocked.Exchange(ref _isSending, 0);
            }
        }
    }
}
