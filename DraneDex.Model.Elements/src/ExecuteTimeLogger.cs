using System.Diagnostics;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.Model.Elements
{
    /// <summary>
    /// Stopwatch that writes the elapsed milliseconds with a text to the debug log, only while
    /// <see cref="LogTime"/> is on.
    /// </summary>
    public class ExecuteTimeLogger
    {
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public ExecuteTimeLogger(bool start)
        {
            if (start)
                _stopwatch.Start();
        }

        public static bool LogTime { get; set; }

        public void WriteLog(string text)
        {
            if (LogTime)
                Logger.Debug($"{text}: {_stopwatch.ElapsedMilliseconds} ms");
        }

        public void RestartAndWriteLog(string text)
        {
            WriteLog(text);
            _stopwatch.Restart();
        }

        public void StopAndWriteLog(string text)
        {
            _stopwatch.Stop();
            WriteLog(text);
        }
    }
}
