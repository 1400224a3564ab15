// Stand-in for Revit's API: FamilySizeTable, the rows of an imported size table (the header row is not a row).
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilySizeTable
    {
        private readonly List<string[]> _rows;

        internal FamilySizeTable(List<string[]> rows, int numberOfColumns)
        {
            _rows = rows;
            NumberOfColumns = numberOfColumns;
        }

        public int NumberOfRows => _rows.Count;

        public int NumberOfColumns { get; }

        public bool IsValidObject => true;

        public string AsValueString(int row, int column) => column < _rows[row].Length ? _rows[row][column] : null;
    }
}
