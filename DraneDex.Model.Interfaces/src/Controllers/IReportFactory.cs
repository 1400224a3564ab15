using DraneDex.Model.Interfaces.Reports;

namespace DraneDex.Model.Interfaces.Controllers
{
    /// <summary>
    /// The part of a report factory that does not depend on the kind of its rows.
    /// </summary>
    public interface IReportFactory
    {
        /// <summary>
        /// Deletes the placed data items that no row uses any more.
        /// </summary>
        void RemoveExcess();

        /// <summary>
        /// Chooses the header and data symbols of the report, from the saved definition when one is given.
        /// </summary>
        void SetReportSymbols(IReportDefinition reportDefinition, IReportDefinition settingReportDefinition);
    }
}
