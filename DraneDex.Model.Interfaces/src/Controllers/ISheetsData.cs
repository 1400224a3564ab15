/*
 * Contract exposing all sheets of the model as a list of ISheet.
 */
using DraneDex.Model.Interfaces.Common;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface ISheetsData
    {
        /// <summary>
        /// Gets all sheets.
        /// </summary>
        List<ISheet> Sheets { get; }
    }
}
