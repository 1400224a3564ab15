// Stand-in for Revit's API: FamilySizeTableManager, the size tables of one family of a document; ImportSizeTable reads a CSV file
// (first line the header, fields split by ';' when the header has one, else by ',', quotes removed) into a table named after the file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FamilySizeTableManager
    {
        private static readonly Dictionary<(Document, ElementId), FamilySizeTableManager> Managers = new Dictionary<(Document, ElementId), FamilySizeTableManager>();
        private readonly Dictionary<string, FamilySizeTable> _tables = new Dictionary<string, FamilySizeTable>();

        public bool IsValidObject => true;

        public static FamilySizeTableManager GetFamilySizeTableManager(Document document, ElementId familyId) =>
            Managers.TryGetValue((document, familyId), out var manager) ? manager : null;

        public static bool CreateFamilySizeTableManager(Document document, ElementId familyId)
        {
            if (!Managers.ContainsKey((document, familyId))) Managers[(document, familyId)] = new FamilySizeTableManager();
            return true;
        }

        public IList<string> GetAllSizeTableNames() => _tables.Keys.ToList();

        public FamilySizeTable GetSizeTable(string tableName) => _tables.TryGetValue(tableName, out var table) ? table : null;

        public bool ImportSizeTable(Document document, string filePath, FamilySizeTableErrorInfo errorInfo)
        {
            if (!document.IsModifiable) throw new Exceptions.InvalidOperationException("The document is not modifiable.");
            var lines = File.ReadAllLines(filePath);
            if (lines.Length == 0)
            {
                errorInfo.FilePath = filePath;
                return false;
            }
            var separator = lines[0].Contains(';') ? ';' : ',';
            var rows = lines.Skip(1).Select(n => n.Split(separator).Select(v => v.Trim('"')).ToArray()).ToList();
            _tables[Path.GetFileNameWithoutExtension(filePath)] = new FamilySizeTable(rows, lines[0].Split(separator).Select(v => v.Trim('"')).ToArray());
            return true;
        }
    }
}
