// Stand-in for Revit's API: FamilySizeTable, the rows of an imported size table (the header row is not a row).
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilySizeTable
    {
        private readonly List<string[]> _rows;
        private readonly string[] _headers;

        internal FamilySizeTable(List<string[]> rows, string[] headers)
        {
            _rows = rows;
            _headers = headers;
        }

        public int NumberOfRows => _rows.Count;

        public int NumberOfColumns => _headers.Length;

        public FamilySizeTableColumn GetColumnHeader(int index) => new FamilySizeTableColumn(_headers[index]);

        public bool IsValidObject => true;

        public string AsValueString(int row, int column) => column < _rows[row].Length ? _rows[row][column] : null;
    }
}
