using DraneDex.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DraneDex.RevitManagers.Elements.Settings
{
    /// <summary>
    /// Менеджер для работы с CSV файлами.
    /// </summary>
    [Obsolete]
    internal static class CSVManager
    {
        /// <summary>
        /// Создает файла csv с данными из указанной таблицы.
        /// </summary>
        /// <param name="fileName">Имя создаваемого файла таблицы.</param>
        /// <param name="oldTable">Таблица с данными.</param>
        public static string CreateTable(string fileName, OldTable oldTable) => CreateTable(fileName, oldTable.Headers, oldTable.Items);

        /// <summary>
        /// Создает файл csv с данными из указанной таблицы.
        /// </summary>
        /// <param name="fileName">Имя создаваемого файла таблицы.</param>
        /// <param name="headers">Заголовки для таблице.</param>
        /// <param name="items">Данные по таблице.</param>
        public static string CreateTable(string fileName, IList<string> headers, IList<OldSettingItem> items)
        {
            var header = GetHeader(headers);
            header += GetRowData(items);
            return CreateFile(fileName, header);
        }

        /// <summary>
        /// Формирует заголовки для csv файл.
        /// </summary>
        private static string GetHeader(IList<string> headers)
        {
            // Each header cell carries a leading ';' so the first column stays empty for row
            // names, and each gets the "##OTHER##" type suffix expected by the size table import.
            var header = headers.Aggregate(string.Empty, (current, columnName) => current + $";{columnName}##OTHER##");
            return header;
        }

        /// <summary>
        /// Форматирует данные для csv файла.
        /// </summary>
        private static string GetRowData(IList<OldSettingItem> items)
        {
            string result = string.Empty;
            foreach (var item in items)
            {
                // Row names are quoted so a ';' inside a name does not split it. Values use the
                // invariant culture so the decimal separator is never ';' or ','.
                result += $"\n\"{item.Name?.Trim()}\"";
                result = item.Values.Aggregate(result, (current, value) => current + $";{value.ToString(System.Globalization.CultureInfo.InvariantCulture)}");
            }

            return result;
        }

        /// <summary>
        /// Создает csv файл по указанному имени и с указанным содержимым.
        /// </summary>
        /// <param name="fileName">Имя создаваемого файла.</param>
        /// <param name="content">Содержимое файла.</param>
        /// <returns>Путь к созданному файлу.</returns>
        private static string CreateFile(string fileName, string content)
        {
            // The file name is derived only from the table name, so creating the same table twice
            // overwrites the earlier file.
            var tempPath = Path.GetTempPath();
            var filePath = Path.Combine(tempPath, fileName + ".csv");
            // The file is written with code page 1251 so Cyrillic names survive the import.
            using (StreamWriter streamWriter = new(filePath, false, Encoding.GetEncoding(EncodingController.CyrillicEncodingCode)))
            {
                streamWriter.Write(content);
            }
            return filePath;
        }
    }
}
