/*
 * Extension methods that read the Binding behind a DataGrid column and paste tab-separated
 * clipboard text into the grid. A text column supplies its Binding and a template column its
 * clipboard binding, and from it the bound property's path or type is read. PasteFromClipboard
 * first parses the clipboard into rows of cells. It then maps the selection onto realized row
 * containers and onto columns in display order, and PasteData writes each value through the text
 * column's paste hook once PasteDataInCell finds it fits the property type. GetClipboardData
 * reports nothing to paste by setting all three outputs to null, which PasteData treats as a
 * no-op.
 */
using DraneDex.Helpers.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Helpers
{
    public static class DataGridHelper
    {
        public static string GetBindingPropertyName(
          this DataGridCellInfo cellInfo,
          bool getFullName = false)
        {
            var binding = GetBinding(cellInfo.Column);

            string bindingName = binding?.Path.Path;

            // Without getFullName only the last path segment is returned, so "Power.Voltage" gives
            // "Voltage"; a column with no binding gives null.
            return getFullName
              ? bindingName
              : bindingName?.Split('.').LastOrDefault();
        }

        public static string GetBindingPropertyName(
          this DataGridColumn column,
          bool getFullName = false)
        {
            var binding = GetBinding(column);

            string bindingName = binding?.Path.Path;

            return getFullName
              ? bindingName
              : bindingName?.Split('.').LastOrDefault();
        }

        /// <summary>
        /// The full path is looked up as one property name on the item's runtime type, so a dotted
        /// path like "Power.Voltage" finds no property and yields null, as do a null item and
        /// columns that are neither text nor template columns.
        /// </summary>
        public static Type GetBindingPropertyType(
          this DataGridColumn column,
          object item) =>
            GetBinding(column) is null
              ? null
              : item?.GetType().GetProperty(GetBinding(column).Path.Path)?.PropertyType;

        /// <summary>
        /// Only text and template columns yield a binding; the casts throw if the column holds a
        /// BindingBase that is not a Binding.
        /// </summary>
        public static Binding GetBinding(DataGridColumn column)
        {
            switch (column)
            {
                case DataGridTextColumn textColumn:
                    {
                        return (Binding)textColumn?.Binding;
                    }
                case DataGridTemplateColumn templateColumn:
                    {
                        return (Binding)templateColumn?.ClipboardContentBinding;
                    }
            }

            return null;
        }

        public static void PasteFromClipboard(this DataGrid dataGrid)
        {
            GetClipboardData(
                dataGrid,
                out var clipboardData,
                out var rows,
                out var columns);

            PasteData(clipboardData, rows, columns);
        }

        private static void GetClipboardData(
            DataGrid dataGrid,
            out List<List<string>> clipboardData,
            out List<DataGridRow> rows,
            out List<DataGridColumn> columns)
        {
            if (!Clipboard.ContainsText())
            {
                clipboardData = null;

                rows = null;

                columns = null;
                return;
            }

            // Rows split on '\n' and cells on '\t', and one trailing '\r' per cell is removed so
            // CRLF text parses cleanly; rows whose cells are all empty, such as the one after a
            // final newline, are dropped, so "1\t2\r\n3\t4\r\n" gives [["1","2"],["3","4"]].
            clipboardData = Clipboard
                .GetText()
                .Split('\n')
                .Select(row =>
                    row
                        .Split('\t')
                        .Select(cell => cell.Length > 0 && cell[cell.Length - 1] == '\r'
                            ? cell.Substring(0, cell.Length - 1)
                            : cell)
                        .ToList())
                .Where(a => a.Any(b => b.Length > 0))
                .ToList();

            // After filtering, text holding only separators leaves nothing to paste, nor does an
            // empty selection; nulls make PasteData return without changes.
            if (clipboardData.IsEmpty() || dataGrid.SelectedCells.Count == 0)
            {
                clipboardData = null;

                rows = null;

                columns = null;
                return;
            }

            var itemsGenerator = dataGrid.ItemContainerGenerator;

            // Row bounds use item indexes of the selected items, so rows without a generated
            // container still count.
            int minRowIndex = dataGrid.SelectedCells.Select(n =>
            {
                return dataGrid.Items.IndexOf(n.Item);
            }).Min();

            int maxRowIndex = dataGrid.SelectedCells.Select(n =>
            {
                return dataGrid.Items.IndexOf(n.Item);
            }).Max();

            // A single clipboard row keeps the selected span so it fills every selected row;
            // several rows set the count instead, so 3 clipboard rows pasted from selected row 5
            // target rows 5 to 7.
            int rowCount = maxRowIndex - minRowIndex + 1;
            if (clipboardData.Count > 1)
                rowCount = clipboardData.Count;

            // ContainerFromIndex gives null for items without a generated container and for
            // indexes past the last item; those rows are dropped, so clipboard row i goes to the
            // i-th remaining row.
            rows = Enumerable.Range(minRowIndex, rowCount)
                .Select(rowIndex =>
                    (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex))
                .Where(row => row != null)
                .ToList();

            var minColumnIndex =
                dataGrid.SelectedCells.Select(n => n.Column.DisplayIndex).Min();

            var maxColumnDisplayIndex =
                dataGrid.SelectedCells.Select(n => n.Column.DisplayIndex).Max();

            // Columns follow the same rule: one clipboard cell per row keeps the selected column
            // span, wider rows set the width.
            int columnCount = maxColumnDisplayIndex - minColumnIndex + 1;
            if (clipboardData[0].Count > 1)
                columnCount = clipboardData[0].Count;

            var firstColumnCell = dataGrid.SelectedCells
                .FirstOrDefault(n => n.Column.DisplayIndex == minColumnIndex);

            // Columns start at the leftmost selected column in display order; the second Take caps
            // them at the widest clipboard row, so pasting "x" over display columns 2 to 4 touches
            // only column 2.
            columns = dataGrid.Columns
                .OrderBy(column => column.DisplayIndex)
                .SkipWhile(column => !ReferenceEquals(column, firstColumnCell.Column))
                .Take(columnCount)
                .Take(clipboardData.Max(row => row.Count))
                .ToList();
        }

        private static void PasteData(
            IReadOnlyList<IReadOnlyList<string>> clipboardData,
            IReadOnlyList<DataGridRow> rows,
            IReadOnlyList<DataGridColumn> columns)
        {
            if (clipboardData is null ||
                rows is null ||
                columns is null)
            {
                return;
            }

            for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
            {
                var item = rows[rowIndex].Item;

                // The modulo repeats clipboard rows when there are more target rows than clipboard
                // rows.
                var cellContents = rowIndex < clipboardData.Count
                    ? clipboardData[rowIndex]
                    : clipboardData[rowIndex % clipboardData.Count];

                for (int columnIndex = 0; columnIndex < columns.Count; columnIndex++)
                {
                    var column = columns[columnIndex];

                    // Non-text columns keep their place in the list, so the clipboard cell at that
                    // position is skipped rather than moved to the next column.
                    if (!(column is DataGridTextColumn textColumn))
                    {
                        continue;
                    }

                    // Short clipboard rows paste an empty string into the remaining columns, which
                    // clears string properties; numeric ones fail to parse and keep their value.
                    var cellContent = columnIndex < cellContents.Count
                        ? cellContents[columnIndex]
                        : string.Empty;

                    PasteDataInCell(textColumn, item, cellContent);
                }
            }
        }

        /// <summary>
        /// Strings always paste; doubles must parse in invariant culture with any number style,
        /// ints with the default int parse; any other property type, or a null one, is left
        /// unchanged.
        /// </summary>
        private static void PasteDataInCell(
            DataGridTextColumn textColumn, object item, string cellContent)
        {
            var propertyType = GetBindingPropertyType(textColumn, item);
            if (propertyType == typeof(string))
                textColumn.OnPastingCellClipboardContent(item, cellContent);
            else if (propertyType == typeof(double) &&
                     double.TryParse(
                         cellContent,
                         NumberStyles.Any,
                         CultureInfo.InvariantCulture,
                         out _))
                textColumn.OnPastingCellClipboardContent(item, cellContent);
            else if (propertyType == typeof(int) &&
                     int.TryParse(cellContent, out _))
                textColumn.OnPastingCellClipboardContent(item, cellContent);
        }
    }
}
