/*
 * Supplies fixed family lists for a run without the host. Every call builds a new list from
 * NonRevitFamiliesHelper in a set order: six sheet families and twelve report families. Changing a
 * returned list does not affect the list a later call gets.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// The sheet and report families of a run without the host, built by NonRevitFamiliesHelper.
    /// </summary>
    public class NonRevitFamiliesFactory : AbstractRevitFamiliesFactory
    {
        /// <summary>
        /// Sheet families one to six, in numeric order.
        /// </summary>
        public override List<IRevitFamily> GetSheetFamilies() => new List<IRevitFamily>
        {
            NonRevitFamiliesHelper.GetSheetFamily1(),
            NonRevitFamiliesHelper.GetSheetFamily2(),
            NonRevitFamiliesHelper.GetSheetFamily3(),
            NonRevitFamiliesHelper.GetSheetFamily4(),
            NonRevitFamiliesHelper.GetSheetFamily5(),
            NonRevitFamiliesHelper.GetSheetFamily6()
        };

        /// <summary>
        /// Grouped by kind: three panel headers and three panel data families, then two each of
        /// schedule common, schedule header and schedule data.
        /// </summary>
        public override List<IRevitFamily> GetReportFamilies() => new List<IRevitFamily>
        {
            NonRevitFamiliesHelper.GetPanelHeaderFamily1(),
            NonRevitFamiliesHelper.GetPanelHeaderFamily2(),
            NonRevitFamiliesHelper.GetPanelHeaderFamily3(),
            NonRevitFamiliesHelper.GetPanelDataFamily1(),
            NonRevitFamiliesHelper.GetPanelDataFamily2(),
            NonRevitFamiliesHelper.GetPanelDataFamily3(),
            NonRevitFamiliesHelper.GetScheduleCommonFamily1(),
            NonRevitFamiliesHelper.GetScheduleCommonFamily2(),
            NonRevitFamiliesHelper.GetScheduleHeaderFamily1(),
            NonRevitFamiliesHelper.GetScheduleHeaderFamily2(),
            NonRevitFamiliesHelper.GetScheduleDataFamily1(),
            NonRevitFamiliesHelper.GetScheduleDataFamily2()
        };
    }
}
