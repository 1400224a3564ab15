using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.ServicePrograms.Logger;
using System.Windows;
using DraneDex.Model.Interfaces.Enums.Reports;

namespace DraneDex.Model.Interfaces.Controllers
{
    /// <summary>
    /// Service class for the Revit document that creates the device reports.
    /// </summary>
    public interface IReportBuilder
    {
        /// <summary>
        /// Creates report on active Revit document.
        /// </summary>
        IReport CreateReport();

        /// <summary>
        /// Deletes created report on active Revit document.
        /// </summary>
        void DeleteReport();

        /// <summary>
        /// Refreshes report on active Revit document.
        /// </summary>
        void RefreshReport();
        /// <summary>
        /// Applies the family symbols named in the given definition to the report.
        /// </summary>
        void SetReportSymbols(IReportDefinition settingReportDefinition);
    }
}
