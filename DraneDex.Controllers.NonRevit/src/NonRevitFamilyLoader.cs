using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using System.Collections.Generic;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// Implements IFamilyLoader without the CAD host: it never reads family files and returns fixed
    /// placeholder families instead.
    /// </summary>
    public class NonRevitFamilyLoader : IFamilyLoader
    {
        /// <summary> Loads file as family </summary>
        /// <param name="name">Family name</param>
        /// <param name="familyFile">Family file as bytes array</param>
        /// <returns>Loaded family</returns>
        public IRevitFamily LoadRevitFamily(string name, byte[] familyFile)
        {
            // The file bytes are ignored; the returned family has id 0 and carries only the
            // requested name.
            return new RevitFamily(-0, name);
        }

        /// <summary> Collect additional families for first sheets </summary>
        /// <returns>Collected families</returns>
        public List<IRevitFamily> LoadDefaultSheetFamilies()
        {
            // Each call builds a new list, so callers can modify it freely. Both entries share id
            // 100 and differ only by name.
            return new List<IRevitFamily>
            {
                new RevitFamily(100, "Default First Sheet Family"),
                new RevitFamily(100, "Default Next Sheet Family")
            };
        }

        /// <summary> Collect additional families for first schedule reports </summary>
        /// <returns>Collected families</returns>
        public List<IRevitFamily> LoadDefaultScheduleReportFamilies()
        {
            // Same pattern as the sheet families: a header and a data family, both with id 100.
            return new List<IRevitFamily>
            {
                new RevitFamily(100, "Default Schedule Report Header Family"),
                new RevitFamily(100, "Default Schedule Report Data Family")
            };
        }

        /// <summary> Collect additional families for panel reports </summary>
        /// <returns>Collected families</returns>
        public List<IRevitFamily> LoadDefaultPanelReportFamilies()
        {
            // The panel report pair also uses id 100, so lookups by id alone cannot tell these
            // families apart.
            return new List<IRevitFamily>
            {
                new RevitFamily(100, "Default Panel Report Header Family"),
                new RevitFamily(100, "Default Panel Report Data Family")
            };
        }
    }
}
