/*
 * Exposes a fixed list of sheets, typed as ISheet, built from the given Sheet objects.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;

namespace DraneDex.Controllers
{
    public class SheetsData : ISheetsData
    {
        public SheetsData(IEnumerable<Sheet> schedules)
        {
            // ToList copies now; later changes to the source sequence are not seen.
            Sheets = schedules.Select(n => (ISheet)n).ToList();
        }
        
        
        public List<ISheet> Sheets { get; }
    }
}
