using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Resources.Common;
using Revit = DraneDex.Resources.Common.Revit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DraneDex.RevitManagers.Elements.Settings
{
    /// <summary>
    /// Менеджер для чтения настроек из проекта.
    /// </summary>
    [Obsolete]
    internal class OldInstanceSettingStorage
    {
        private static OldSettingStorage _oldSettingStorage;
        private static Document _storageDocument;
        /// <summary>
        /// Created lazily and bound to the document active at that moment. A later document change,
        /// or closing that document, creates a new instance for the active document.
        /// </summary>
        internal static OldSettingStorage OldSettingStorage
        {
            get
            {
                var document = RevitData.DocumentController.Document;
                if (_oldSettingStorage is null || _storageDocument is null || !_storageDocument.IsValidObject || !_storageDocument.Equals(document))
                {
                    _oldSettingStorage = new OldSettingStorage(document, AppInfo.SettingTableLoadClassification);
                    _storageDocument = document;
                }
                return _oldSettingStorage;
            }
        }
    }

    /// <summary>
    /// Менеджер для чтения настроек из проекта.
    /// </summary>
    [Obsolete]
    internal class OldSettingStorage
    {
        private readonly Document _document;
        private Family _family;
        private FamilySizeTableManager _tableManager;
        private IList<OldTable> _tables;
        /// <summary>
        /// The manager is fetched again if Revit has invalidated the cached one, for example after
        /// the document changes.
        /// </summary>
        private FamilySizeTableManager TableManager => _tableManager is not null && _tableManager.IsValidObject ? _tableManager : _tableManager = GetFamilySizeTableManager();

        /// <summary>
        /// Создает экземпляр менеджера по таблицам настроек.
        /// </summary>
        /// <param name="document">Документ Revit.</param>
        /// <param name="familyName">Наименование семейства.</param>
        public OldSettingStorage(Document document, string familyName)
        {
            _document = document;
            // The family must exist before the tables are read, because the size table manager is
            // attached to it.
            GetFamily(familyName);
            GetTables();
        }

        /// <summary>
        /// Находит семейство с указанным наименованием, при отсутствии загружает его в проект.
        /// </summary>
        private void GetFamily(string familyName)
        {
            _family = (Family)new FilteredElementCollector(_document).OfClass(typeof(Family)).FirstOrDefault(n => n.Name == familyName);
            if (_family is not null)
                return;
            var bytes = Helpers.Revit.Resources.FamilyTemplates.StoringSettingsTemplateFile;
            // If a transaction is already open, or no transaction can be opened, the family is
            // loaded directly; otherwise a transaction of its own wraps the load. The same pattern
            // is used for every model change in this class.
            if (_document.IsModifiable || _document.IsReadOnly)
            {
                _family = FamilyHelper.LoadFamilyFromResource(_document, bytes, familyName);
                return;
            }
            using (Transaction transaction = new(_document, Revit.TransactionNames.LoadFamily))
            {
                transaction.Start();
                _family = FamilyHelper.LoadFamilyFromResource(_document, bytes, familyName);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Получает список таблиц с настройками из проекта.
        /// </summary>
        private void GetTables()
        {
            _tables = new List<OldTable>();
            // Without a table manager the collection stays empty, so every GetTable call tries to
            // create a table and gets null back.
            if (TableManager is null)
                return;
            var tablesName = TableManager.GetAllSizeTableNames();
            foreach (var tableName in tablesName)
            {
                FamilySizeTable sizeTable = TableManager.GetSizeTable(tableName);
                _tables.Add(new OldTable(tableName, sizeTable));
            }
        }

        /// <summary>
        /// Возвращает менеджер таблиц.
        /// </summary>
        private FamilySizeTableManager GetFamilySizeTableManager()
        {
            FamilySizeTableManager sizeTableManager = FamilySizeTableManager.GetFamilySizeTableManager(_document, _family.Id);
            if (sizeTableManager != null)
                return sizeTableManager;
            bool createResult;
            if (_document.IsModifiable || _document.IsReadOnly)
            {
                createResult = FamilySizeTableManager.CreateFamilySizeTableManager(_document, _family.Id);
            }
            else
            {
                using (Transaction transaction = new(_document, Revit.TransactionNames.CreateDataStorage))
                {
                    transaction.Start();
                    createResult = FamilySizeTableManager.CreateFamilySizeTableManager(_document, _family.Id);
                    transaction.Commit();
                }
            }
            // Null is returned when creation fails; callers treat null as "no tables".
            return createResult ? FamilySizeTableManager.GetFamilySizeTableManager(_document, _family.Id) : null;
        }

        /// <summary>
        /// Создает таблицу настроек.
        /// </summary>
        /// <param name="tableName">Наименование таблицы.</param>
        /// <param name="headers">Заголовки таблицы.</param>
        public OldTable CreateNewTable(string tableName, List<string> headers) => CreateTable(tableName, headers, new List<OldSettingItem>());

        /// <summary>
        /// Создает таблицу настроек.
        /// </summary>
        /// <param name="tableName">Наименование таблицы.</param>
        /// <param name="oldTable">Таблица настроек.</param>
        public OldTable CreateTable(string tableName, OldTable oldTable)
        {
            var fileTable = CSVManager.CreateTable(tableName, oldTable);
            return CreateTable(tableName, fileTable);
        }

        /// <summary>
        /// Создает таблицу настроек.
        /// </summary>
        /// <param name="tableName">Наименование таблицы.</param>
        /// <param name="headers">Заголовки таблицы.</param>
        /// <param name="items">Настройки таблицы.</param>
        public OldTable CreateTable(string tableName, List<string> headers, List<OldSettingItem> items)
        {
            var fileTable = CSVManager.CreateTable(tableName, headers, items);
            return CreateTable(tableName, fileTable);
        }

        /// <summary>
        /// Создает таблицу с указанным набором данных.
        /// </summary>
        /// <param name="tableName">Наименование таблицы.</param>
        /// <param name="fileTable">Путь к файлу с данными для создания таблицы.</param>
        private OldTable CreateTable(string tableName, string fileTable)
        {
            // The CSV is a temporary file. It is deleted in every outcome, including when the
            // manager is missing or the import throws.
            if (File.Exists(fileTable) == false)
                return null;
            try
            {
                if (TableManager is null)
                    return null;
                var importResult = ImportSizeTable(fileTable);
                if (importResult)
                    return AddNewTable(tableName);
            }
            finally
            {
                if (File.Exists(fileTable))
                    File.Delete(fileTable);
            }

            return null;
        }

        /// <summary>
        /// Создает таблицу с указанным набором данных.
        /// </summary>
        /// <param name="fileTable">Путь к файлу с данными для создания таблицы.</param>
        private bool ImportSizeTable(string fileTable)
        {
            if (_document is null || !_document.IsValidObject)
                return false;
            var result = false;
            if (_document.IsModifiable || _document.IsReadOnly)
            {
                // The error info is not inspected; only the boolean result decides success.
                result = TableManager.ImportSizeTable(_document, fileTable, new FamilySizeTableErrorInfo());
                return result;
            }
            using (Transaction transaction = new(_document, Revit.TransactionNames.LoadFamily))
            {
                transaction.Start();
                result = TableManager.ImportSizeTable(_document, fileTable, new FamilySizeTableErrorInfo());
                transaction.Commit();
            }
            return result;
        }

        /// <summary>
        /// Добавляет новую таблицу к коллекции таблиц с настройками.
        /// </summary>
        /// <param name="tableName">Наименование таблицы.</param>
        private OldTable AddNewTable(string tableName)
        {
            var sizeTable = TableManager.GetSizeTable(tableName);
            // An imported table replaces any cached table with the same name, so later lookups see
            // the new data.
            var oldTable = _tables.FirstOrDefault(n => n.Name == tableName);
            if (oldTable != null)
                _ = _tables.Remove(oldTable);
            var table = new OldTable(tableName, sizeTable);
            _tables.Add(table);
            return table;
        }

        /// <summary>
        /// Возвращает таблицы с настройками.
        /// </summary>
        /// <param name="tableName">Наименование таблице.</param>
        /// <param name="headers">Заголовки таблицы.</param>
        public OldTable GetTable(string tableName, List<string> headers = null)
        {
            var table = _tables.FirstOrDefault(n => n.Name == tableName);
            // A missing table is created with a single "Value" column. That means a first read of
            // an absent table creates it in the model, and the row-based loaders then find no
            // rows.
            return table ?? CreateNewTable(tableName, headers ?? new List<string> { "Value" });
        }
    }
}
