/*
 * Checks SendStatsTimer posting saved command statistics to the local stats service, both by the
 * timer and by direct SendStats calls, and that the statistics directory ends up empty. Each test
 * gets its own AppPaths under a unique name, deleted in TearDown, so files from one test never
 * reach another.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DraneDex.Helpers.Common;
using DraneDex.ServicePrograms.Net;
using DraneDex.ServicePrograms.Statistics;
using Newtonsoft.Json.Linq;
using NUnit.Framework;

namespace DraneDex.Tests.ServicePrograms.Net
{
    [TestFixture]
    public class SendStatsTimerTests
    {
        private AppPaths _appPaths;

        [SetUp]
        public void SetUp()
        {
            _appPaths = new AppPaths("DraneDexTests" + Guid.NewGuid().ToString("N"));
            // Revit mode is turned on for each test and set back off in TearDown.
            StartConfiguration.IsRevitMode = true;
        }

        [TearDown]
        public void TearDown()
        {
            StartConfiguration.IsRevitMode = false;
            if (Directory.Exists(_appPaths.LocalData)) Directory.Delete(_appPaths.LocalData, true);
        }

        [Test]
        public void OneTickPostsTheCommandStatisticsAndEmptiesTheFile()
        {
            var export = "Export" + Guid.NewGuid();
            new StatisticsController(export, _appPaths.StatsPath).SaveCommandExecutionTime();
            new StatisticsController("Import", _appPaths.StatsPath).SaveCommandExecutionTime();

            // Start(50) leaves the sending to the timer, so the test then polls for the result.
            new SendStatsTimer("SYTADOR", new AppHttpClient(), _appPaths).Start(50);

            var received = WaitForStats(export);
            var watch = Stopwatch.StartNew();
            while (File.Exists(_appPaths.StatsPath + ".sending") && watch.Elapsed < TimeSpan.FromSeconds(5)) Thread.Sleep(20);
            Assert.That((string)received["AppKey"], Is.EqualTo("SYTADOR"));
            // Both commands arrive in one post, in the order they were saved.
            Assert.That(received["Stats"].Select(n => (string)n["CommandName"]), Is.EqualTo(new[] { export, "Import" }));
            Assert.That(Directory.GetFiles(_appPaths.LocalData), Is.Empty);
        }

        [Test]
        public void StatisticsTheEndpointRefusedAreSentOnALaterTick()
        {
            var export = "Export" + Guid.NewGuid();
            var timer = new SendStatsTimer("SYTADOR", new AppHttpClient(), _appPaths);
            new StatisticsController(export, _appPaths.StatsPath).SaveCommandExecutionTime();
            // Points the stats URL at a missing endpoint so the first send is refused; the finally
            // restores it for the later sends and for other tests.
            LocalServicesSetUp.SetSetting("StatsUrl", LocalServicesSetUp.Server.BaseUrl + "api/v1/missing");
            try
            {
                timer.SendStats().Wait();
            }
            finally
            {
                LocalServicesSetUp.SetSetting("StatsUrl", LocalServicesSetUp.Server.StatsUrl);
            }
            new StatisticsController("Import", _appPaths.StatsPath).SaveCommandExecutionTime();

            // Two sends after the refused one. As the assert below shows, the first carries only
            // the refused Export and the second only Import.
            timer.SendStats().Wait();
            timer.SendStats().Wait();

            // Skips payloads from before this test by starting at the first one containing the
            // unique export name.
            var received = LocalServicesSetUp.Server.ReceivedStats.SkipWhile(n => !n.ToString().Contains(export));
            Assert.That(received.Select(n => (string)n["Stats"].Single()["CommandName"]), Is.EqualTo(new[] { export, "Import" }));
            Assert.That(Directory.GetFiles(_appPaths.LocalData), Is.Empty);
        }

        private static JObject WaitForStats(string commandName)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 50 ms for up to 20 s; the timeout names the command that never arrived.
            while (watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                var received = LocalServicesSetUp.Server.ReceivedStats.FirstOrDefault(n => n.ToString().Contains(commandName));
                if (received != null) return received;
                Thread.Sleep(50);
            }
            throw new TimeoutException(commandName);
        }
    }
}
