/*
 * Times a command and logs it: the constructor stamps a UTC start, and SaveCommandExecutionTime
 * later appends the elapsed milliseconds and the app and Revit versions as one JSON line to the
 * stats file, creating its folder if needed.
 */
using System;
using System.IO;
using DraneDex.Helpers.Common;
using Newtonsoft.Json;

namespace DraneDex.ServicePrograms.Statistics
{
    public class StatisticsController
    {
        #region Fields
        private readonly DateTime _commandStartDateTime;
        private readonly string _commandName;
        private readonly string _statsPath;
        #endregion
        #region Constructor
        public StatisticsController(string commandName, string statsPath)
        {
            _statsPath = statsPath;
            _commandName = commandName;
            // Both ends use UTC, so a daylight-saving shift during the command cannot skew the
            // elapsed time.
            _commandStartDateTime = DateTime.Now.ToUniversalTime();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Static, so every controller shares it; if it is never set, "0" is recorded.
        /// </summary>
        public static int RevitVersion { get; set; }
        #endregion
        #region Methods
        public void SaveCommandExecutionTime()
        {
            if (!StartConfiguration.IsRevitMode) return;
            var userStatsDto = new UserStatsDto()
            {
                CommandName = _commandName,
                StartTime = _commandStartDateTime,
                Milliseconds = (int)(DateTime.Now.ToUniversalTime() - _commandStartDateTime).TotalMilliseconds,
                AppVersion = AssemblyHelper.GetApplicationVersion().ToString(),
                RevitVersion = RevitVersion.ToString()
            };
            var fileDirectory = Path.GetDirectoryName(_statsPath);
            // A bare file name such as stats.json yields an empty directory and throws here.
            if (string.IsNullOrEmpty(fileDirectory)) throw new DirectoryNotFoundException(fileDirectory);
            if (!Directory.Exists(fileDirectory)) Directory.CreateDirectory(fileDirectory);
            // AppendText creates a missing file, so repeated calls build one JSON object per line.
            using (var sw = File.AppendText(_statsPath))
            {
                sw.WriteLine(JsonConvert.SerializeObject(userStatsDto));
            }
        }
        #endregion
    }
}
