/*
 * Turns setting items into a semicolon-separated text file in the system temp folder and returns
 * the file's path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Settings;

namespace DraneDex.Helpers.Revit.Settings
{
    public static class StorageCsvManager
    {
        private const string Header = ";id##OTHER##";
        public static string CreateTable(string tableName, Table table)
            => CreateTable(tableName, table.Items);
        public static string CreateTable(string tableName, IList<ISettingItem> items)
        {
            var data = Header + GetData(items);
            return CreateFile(tableName, data);
        }

        private static string GetData(IEnumerable<ISettingItem> items){            
            // Each item adds a line that begins with a newline: the value in double quotes, with
            // inner double quotes turned into single quotes and the ends trimmed, then the id.
            // Value a"b with id 3 gives "a'b";3, and a null value gives "";3.
            return items.Aggregate(string.Empty, (current, n) => current + $"\n\"{n.Value?.Replace('"', '\'').Trim()}\";{n.Id}");
        }

        private static string CreateFile(string tableName, string contents)
        {
            var tempDir = Path.GetTempPath();
            // Named after the table, so a later call for the same table overwrites the file.
            var tempFile = Path.Combine(tempDir, tableName + ".csv");
            File.WriteAllText(tempFile, contents, EncodingController.CurrentEncoding);

            return tempFile;
        }
    }
}
