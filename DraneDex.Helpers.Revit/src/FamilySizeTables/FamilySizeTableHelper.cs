using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DraneDex.Helpers.Revit.FamilySizeTables
{
    public static class FamilySizeTableHelper
    {
        /// <summary>
        /// The family's size tables by name; empty when the family has none.
        /// </summary>
        public static IDictionary<string, FamilySizeTable> GetAllSizeTables(this Family family)
        {
            var tableManager = FamilySizeTableManager.GetFamilySizeTableManager(family.Document, family.Id);
            return tableManager?.GetAllSizeTableNames().ToDictionary(n => n, tableManager.GetSizeTable)
                   ?? new Dictionary<string, FamilySizeTable>();
        }
    }
}
