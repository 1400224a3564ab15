using DraneDex.Helpers.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneDex.RevitManagers.Elements.Settings
{
    /// <summary>
    /// Модель с описанием таблицы с настройками.
    /// </summary>
    [Obsolete]
    internal class OldTable
    {
        /// <summary>
        /// Наименование таблицы.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Список с заголовками для таблицы.
        /// </summary>
        public IList<string> Headers { get; private set; }

        /// <summary>
        /// Список с данными для таблицы.
        /// </summary>
        public IList<OldSettingItem> Items { get; private set; }

        /// <summary>
        /// Создает экземпляр класса с описанием таблицы.
        /// </summary>
        /// <param name="tableName">Наименование таблицы.</param>
        /// <param name="sizeTable">Размерная таблица проекта.</param>
        public OldTable(string tableName, Autodesk.Revit.DB.FamilySizeTable sizeTable)
        {
            // Column 0 of a size table holds the row name, so both headers and values start at
            // column 1. Index i in Headers matches index i in each value list.
            Items = new List<OldSettingItem>();
            Name = tableName;
            CreateHeaders(sizeTable);
            CreateItems(sizeTable);
        }

        /// <summary>
        /// Добавляет новый элемент в таблицу настроек.
        /// </summary>
        /// <param name="oldSettingItem">Настройка.</param>
        public void AddItem(OldSettingItem oldSettingItem)
        {
            Items.Add(oldSettingItem);
        }

        /// <summary>
        /// Возвращает список с данными по указанному элементу таблицы.
        /// </summary>
        /// <param name="itemName">Наименование элемента таблицы.</param>
        public IList<double> GetItemValues(string itemName) => GetItem(itemName)?.Values;

        /// <summary>
        /// Возвращает указанный элемент из таблицы.
        /// </summary>
        /// <param name="itemName">Наименование элемента таблицы.</param>
        public OldSettingItem GetItem(string itemName) => Items.FirstOrDefault(n => n.Name == itemName);

        /// <summary>
        /// Возвращает из списка значение по указанному заголовку.
        /// </summary>
        /// <param name="values">Список с данными.</param>
        /// <param name="columnName">Наименование колонки.</param>
        public double GetValue(IList<double> values, string columnName)
        {
            int index = Headers.IndexOf(columnName);
            // A missing column or a short row yields 0, not an exception.
            return index > -1 && index < values.Count ? values[index] : 0;
        }

        /// <summary>
        /// Возвращает из списка значение по указанному заголовку.
        /// </summary>
        /// <param name="itemName">Наименование элемента таблицы.</param>
        /// <param name="columnName">Наименование колонки.</param>
        public double GetValue(string itemName, string columnName = null)
        {
            IList <double> values = GetItemValues(itemName);
            if (values == null)
                return 0.0;
            // With no column name the first value column is returned.
            int index = !string.IsNullOrEmpty(columnName) ? Headers.IndexOf(columnName) : 0;
            return index > -1 && index < values.Count ? values[index] : 0;
        }

        /// <summary>
        /// Устанавливает заголовки таблицы.
        /// </summary>
        /// <param name="sizeTable">Размерная таблица.</param>
        private void CreateHeaders(Autodesk.Revit.DB.FamilySizeTable sizeTable)
        {
            Headers = new List<string>();
            for (int i = 1; i < sizeTable.NumberOfColumns; i++)
            {
                var columnName = sizeTable.GetColumnHeader(i).Name;
                Headers.Add(columnName);
            }
        }

        /// <summary>
        /// Создает по данным таблице набор данных.
        /// </summary>
        /// <param name="sizeTable">Размерная таблица.</param>
        private void CreateItems(Autodesk.Revit.DB.FamilySizeTable sizeTable)
        {
            Items = new List<OldSettingItem>();
            for (int row = 0; row < sizeTable.NumberOfRows; row++)
            {
                var itemName = sizeTable.AsValueString(row, 0);
                var values = new List<double>();
                for (int column = 1; column < sizeTable.NumberOfColumns; column++)
                {
                    var svalue = sizeTable.AsValueString(row, column);
                    // Cells are read as display strings, and the first number is parsed with ','
                    // taken as a decimal separator; this undoes the culture formatting Revit
                    // applies to the display value.
                    var value = svalue.FirstDouble(',');
                    values.Add(value);
                }
                Items.Add(new OldSettingItem(itemName, values));
            }
        }
    }
}
