/*
 * Loads one settings table from a Revit FamilySizeTable into a list of id/value items and lets
 * callers read, update, add or replace those items in memory. Column 1 of each row holds the id
 * and column 0 the value. Rows whose id cannot be read as a non-negative number are skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Model.Elements.Settings;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.Helpers.Revit.Settings
{
    public class Table
    {
        public string Name { get; }
        public List<ISettingItem> Items { get; private set; }

        public Table(string tableName, FamilySizeTable sizeTable)
        {
            Name = tableName;
            Items = GetItems(sizeTable);
        }

        private List<ISettingItem> GetItems(FamilySizeTable sizeTable)
        {
            var result = new List<ISettingItem>();
            // Both the value column and the id column are needed, so fewer than two columns gives
            // an empty list.
            if (sizeTable.NumberOfColumns < 2)
                return new List<ISettingItem>();
            const string idIsWrongLogString = "{0} = {1} -> {2} < 0\n" +
                                              "\t{3}.{4} = {5}; {6} = {7}; {8} = {9}\n" +
                                              "{10}";
            var notWriteNegativeIdWarn = false;
            for (var rowIndex = 0; rowIndex < sizeTable.NumberOfRows; rowIndex++)
            {
                var idAsString = sizeTable.AsValueString(rowIndex, 1);
                // Commas become dots so the invariant culture can parse decimals, and the cast
                // truncates: "3,0" gives 3 and "2.7" gives 2. A null or unparsable cell gives -1.
                var id = double.TryParse(
                    idAsString?.Replace(',','.') ?? "-1",
                    NumberStyles.Number,
                    CultureInfo.InvariantCulture,
                    out double doubleId)
                    ? (int) doubleId
                    : -1;
                if (id < 0)
                {
                    // Only the first bad row in a table is logged; later ones are skipped without
                    // a message.
                    if (!notWriteNegativeIdWarn)
                        Logger.Warn(string.Format(idIsWrongLogString, nameof(id), idAsString,
                            id, nameof(Table), nameof(Name), Name, nameof(rowIndex), rowIndex, nameof(idAsString),
                            idAsString, GetType().FullName));
                    notWriteNegativeIdWarn = true;
                    continue;
                }
                var value = sizeTable.AsValueString(rowIndex, 0);
                result.Add(new SettingItem(id, value));
            }
            return result;
        }

        /// <summary>
        /// Items becomes the caller's list object itself, so later changes made through either
        /// reference show in both.
        /// </summary>
        public void OverwriteItems(List<ISettingItem> settingItems) => Items = settingItems;

        public string GetValue(int id) => GetItem(id)?.Value;
        public ISettingItem GetItem(int id)
            => Items.FirstOrDefault(n => n.Id == id);

        /// <summary>
        /// Changes the value of the first item with that id in place, or appends a new item when no
        /// id matches.
        /// </summary>
        public void SetValue(int id, string value)
        {
            var existItem = GetItem(id);
            if (existItem != null)
                existItem.Value = value;
            else
                AddItem(id, value);
        }

        public void AddItem(int id, string value) => Items.Add(new SettingItem(id, value));
    }
}
