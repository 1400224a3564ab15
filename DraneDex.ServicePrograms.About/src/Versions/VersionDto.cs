/*
 * Shape of one version record as deserialized from the update server's JSON.
 */
using System;
using System.Collections.Generic;

namespace DraneDex.ServicePrograms.About.Versions
{
    #pragma warning disable 1591

    public class VersionDto
    {
        public int Id { get; set; }
        public Version VersionNumber { get; set; }
        public bool IsBeta { get; set; }
        public DateTime? Date { get; set; }
        /// <summary>
        /// Starts empty, so a record whose JSON omits Changes still has a list.
        /// </summary>
        public IList<string> Changes { get; set; } = new List<string>();
    }
}
