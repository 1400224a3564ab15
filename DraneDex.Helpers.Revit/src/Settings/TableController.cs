using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.Resources.Common.Revit;

namespace DraneDex.Helpers.Revit.Settings
{
    /// <summary>
    /// Reads and writes the size tables of the setting family, loading the family from the
    /// bundled template when the document has none. A table is written by exporting it to a CSV
    /// file and importing that file over the old table.
    /// </summary>
    public class TableController
    {
        private readonly Document _document;
        private readonly Family _family;

        public TableController(Document document, string familyName)
        {
            _document = document;
            _family = (Family)new FilteredElementCollector(document).OfClass(typeof(Family)).FirstOrDefault(n => n.Name == familyName)
                      ?? Modify(TransactionNames.LoadFamily,
                          () => FamilyHelper.LoadFamilyFromResource(document, Resources.FamilyTemplates.StoringSettingsTemplateFile, familyName));
        }

        private FamilySizeTableManager TableManager =>
            FamilySizeTableManager.GetFamilySizeTableManager(_document, _family.Id)
            ?? (Modify(TransactionNames.CreateDataStorage, () => FamilySizeTableManager.CreateFamilySizeTableManager(_document, _family.Id))
                ? FamilySizeTableManager.GetFamilySizeTableManager(_document, _family.Id)
                : null);

        /// <summary>
        /// A table the setting family does not carry yet (a fresh document) is created empty on
        /// first use, so that its settings read as defaults and can be saved.
        /// </summary>
        public Table GetTable(string tableName)
        {
            var tableManager = TableManager;
            if (tableManager != null && tableManager.GetSizeTable(tableName) == null)
                ImportTable(StorageCsvManager.CreateTable(tableName, new List<ISettingItem>()));
            var sizeTable = tableManager?.GetSizeTable(tableName);
            return sizeTable == null ? null : new Table(tableName, sizeTable);
        }

        public void OverwriteTable(string tableName, Table table) =>
            ImportTable(StorageCsvManager.CreateTable(tableName, table));

        private void ImportTable(string fileTable)
        {
            try
            {
                Modify(TransactionNames.CreateDataStorage,
                    () => TableManager.ImportSizeTable(_document, fileTable, new FamilySizeTableErrorInfo()));
            }
            finally
            {
                File.Delete(fileTable);
            }
        }

        /// <summary>
        /// Runs the change in the open transaction, or in its own one when none is open.
        /// </summary>
        private T Modify<T>(string transactionName, System.Func<T> change)
        {
            if (_document.IsModifiable)
                return change();
            using (var transaction = new Transaction(_document, transactionName))
            {
                transaction.Start();
                var result = change();
                transaction.Commit();
                return result;
            }
        }
    }
}
