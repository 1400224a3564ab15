/*
 * One timing record; Json.NET serializes its public fields, one object per stats-file line.
 */
using System;
namespace DraneDex.ServicePrograms.Statistics
{
    public class UserStatsDto
    {
        #region Fields
        public string CommandName;
        public DateTime StartTime;
        public int Milliseconds;
        public string AppVersion;
        public string RevitVersion;
        #endregion
    }
}
