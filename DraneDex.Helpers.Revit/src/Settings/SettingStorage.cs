/*
 * Reads and writes named settings tables through a TableController bound to one Revit document and
 * the family named by AppInfo.SettingFamilyName. The controller is created on first use and then
 * cached. A write fetches a Table, changes it in memory, then passes it back to OverwriteTable.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.Resources.Common;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.Helpers.Revit.Settings
{
    public class SettingStorage : ISettingStorage
    {
        private readonly Document _document;
        public SettingStorage(Document document)
            => _document = document;

        /// <summary>
        /// Returns the cached controller, or builds one on first access; CreateTableController both
        /// assigns the field and returns it.
        /// </summary>
        private TableController TableController => _tableController ?? CreateTableController();
        private TableController _tableController;
        private TableController CreateTableController()
            => _tableController = new TableController(_document, AppInfo.SettingFamilyName);

        public string LoadSetting(string tableName, int id)
        {
            // Until a controller exists, a read builds one only if the setting family is found;
            // otherwise it returns null.
            if (_tableController == null)
            {
                if (SettingFamily != null)
                    CreateTableController();
                else 
                    return null;
            }
            return TableController?.GetTable(tableName)?.GetValue(id);
        }
        /// <summary>
        /// Runs a fresh collector query on every access, matching a Family by exact name.
        /// </summary>
        private Element SettingFamily =>
            new FilteredElementCollector(_document)
                .OfClass(typeof(Family)).FirstOrDefault(n => n.Name == AppInfo.SettingFamilyName);

        /// <summary>
        /// If GetTable returns null, a new empty list is returned instead.
        /// </summary>
        public List<ISettingItem> LoadSettings(string tableName)
            => TableController.GetTable(tableName)?.Items ?? new List<ISettingItem>();

        public void SaveSetting(string tableName, int id, string value)
        {
            var table = TableController.GetTable(tableName);
            table.SetValue(id, value);
            TableController.OverwriteTable(tableName, table);
        }
        public void SaveSettings(string tableName, List<ISettingItem> settingItems)
        {
            var table = TableController.GetTable(tableName);
            table.OverwriteItems(settingItems);
            TableController.OverwriteTable(tableName, table);
        }
    }
}
