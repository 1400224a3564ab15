/*
 * Writes one error and one info message through the add-in Logger, then reads the Logs folder
 * beside its assembly. Errors should reach both Debug.log and Error.log, while info reaches
 * Debug.log only.
 */
using System;
using System.IO;
using NLog;
using NUnit.Framework;
using Logger = DraneDex.ServicePrograms.Logger.Logger;

namespace DraneDex.Tests.ServicePrograms
{
    [TestFixture]
    public class LoggerTests
    {
        [Test]
        public void ErrorsGoToBothFilesOtherLevelsOnlyToDebugLog()
        {
            // Unique text, so lines left in the files by earlier runs cannot satisfy the asserts.
            var error = "error " + Guid.NewGuid();
            var info = "info " + Guid.NewGuid();

            Logger.Error(error);
            Logger.Info(info);
            // Flushes NLog's targets so both messages are in the files before they are read.
            LogManager.Flush();

            var logDirectory = Path.Combine(Path.GetDirectoryName(typeof(Logger).Assembly.Location), "Logs");
            var debugLog = File.ReadAllText(Path.Combine(logDirectory, "Debug.log"));
            var errorLog = File.ReadAllText(Path.Combine(logDirectory, "Error.log"));
            Assert.That(debugLog, Does.Contain("ERROR " + error).And.Contain("INFO " + info));
            Assert.That(errorLog, Does.Contain("ERROR " + error).And.Not.Contain(info));
        }
    }
}
