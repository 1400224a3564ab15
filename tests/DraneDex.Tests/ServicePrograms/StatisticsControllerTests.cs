using System.IO;
using DraneDex.Helpers.Common;
using DraneDex.ServicePrograms.Statistics;
using Newtonsoft.Json;
using NUnit.Framework;

namespace DraneDex.Tests.ServicePrograms
{
    [TestFixture]
    public class StatisticsControllerTests
    {
        private string _directory;

        [SetUp]
        public void SetUp() => _directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        [TearDown]
        public void TearDown()
        {
            StartConfiguration.IsRevitMode = false;
            if (Directory.Exists(_directory)) Directory.Delete(_directory, true);
        }

        [Test]
        public void InRevitModeEachRunAppendsOneJsonLine()
        {
            StartConfiguration.IsRevitMode = true;
            StatisticsController.RevitVersion = 2022;
            var statsPath = Path.Combine(_directory, "stats", "stats.txt");

            new StatisticsController("Export", statsPath).SaveCommandExecutionTime();
            new StatisticsController("Import", statsPath).SaveCommandExecutionTime();

            var lines = File.ReadAllLines(statsPath);
            Assert.That(lines, Has.Length.EqualTo(2));
            var last = JsonConvert.DeserializeObject<UserStatsDto>(lines[1]);
            Assert.That(last.CommandName, Is.EqualTo("Import"));
            Assert.That(last.RevitVersion, Is.EqualTo("2022"));
            Assert.That(last.AppVersion, Is.Not.Empty);
        }

        [Test]
        public void OutsideRevitNothingIsWrittenAndABarePathIsRejected()
        {
            new StatisticsController("Export", Path.Combine(_directory, "stats.txt")).SaveCommandExecutionTime();
            Assert.That(Directory.Exists(_directory), Is.False);

            StartConfiguration.IsRevitMode = true;
            Assert.Throws<DirectoryNotFoundException>(() => new StatisticsController("Export", "stats.txt").SaveCommandExecutionTime());
        }
    }
}
