using System;
using System.Linq;
using DraneDex.ServicePrograms.About.Versions;
using LocalServices;
using NUnit.Framework;
using WebInstallerCheckVersion = DraneDex.ServicePrograms.WebInstaller.CheckVersion;

namespace DraneDex.Tests.ServicePrograms.Updates
{
    /// <summary>
    /// The update server (local stand-in) knows releases 2.0 and 2.1 and beta 2.2.
    /// </summary>
    [TestFixture]
    public class VersionCheckTests
    {
        [SetUp]
        public void SetUp()
        {
            var releases = LocalServicesSetUp.Server.Releases;
            releases.Add(new ReleaseInfo { Id = 1, VersionNumber = new Version(2, 0, 0), Changes = { "First release" } });
            releases.Add(new ReleaseInfo { Id = 2, VersionNumber = new Version(2, 1, 0), Changes = { "Trip curves" } });
            releases.Add(new ReleaseInfo { Id = 3, VersionNumber = new Version(2, 2, 0), IsBeta = true });
        }

        [TearDown]
        public void TearDown() => LocalServicesSetUp.Server.Releases.Clear();

        [Test]
        public void TheCheckSendsTheCurrentVersionAndReadsTheReleasesTheServerHandsBack()
        {
            var newer = CheckVersion.GetNewerVersions(new Version(2, 0, 0)).Result;
            Assert.That(newer.Select(n => n.VersionNumber), Is.EquivalentTo(new[] { new Version(2, 1, 0), new Version(2, 2, 0) }));
            Assert.That(newer.Single(n => n.Id == 2).Changes, Is.EqualTo(new[] { "Trip curves" }));
        }

        [Test]
        public void TheWebInstallerShowsTheLatestVersionOfItsChannel()
        {
            Assert.That(WebInstallerCheckVersion.GetLatestVersion(false).Result.VersionNumber, Is.EqualTo(new Version(2, 1, 0)));
            Assert.That(WebInstallerCheckVersion.GetLatestVersion(true).Result.VersionNumber, Is.EqualTo(new Version(2, 2, 0)));
        }
    }
}
