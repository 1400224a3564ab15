using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Settings;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// Stores each setting group as "&lt;tableName&gt;.json" in the executing assembly's directory.
    /// Single-item load and save are no-ops.
    /// </summary>
    public class NonRevitSettingStorage : ISettingStorage
    {
        /// <summary> Get a setting specified by name </summary>
        /// <param name="tableName">The name of setting group</param>
        /// <param name="id">Setting id</param>
        /// <returns>Setting</returns>
        public string LoadSetting(string tableName, int id)
        {
            // Reads per id are not supported here and always return an empty string.
            return string.Empty;
        }

        /// <summary> Get all settings specified by name </summary>
        /// <param name="tableName">The name of setting group</param>
        /// <returns>List of settings</returns>
        public List<ISettingItem> LoadSettings(string tableName)
        {
            var fileName = GetFileName(tableName);

            // A missing file means no saved settings, which is not an error.
            if (!File.Exists(fileName)) return new List<ISettingItem>();

            var content = File.ReadAllText(fileName, EncodingController.CurrentEncoding);

            // An empty file also yields an empty list. The JSON is read as concrete SettingItem
            // objects, because interface types cannot be deserialized directly.
            return !string.IsNullOrEmpty(content) ? JsonConvert.DeserializeObject<List<Model.Elements.Settings.SettingItem>>(content).ToList<ISettingItem>() : new List<ISettingItem>();
        }

        /// <summary> Set value to setting specified by name </summary>
        /// <param name="tableName">The name of setting group</param>
        /// <param name="id">Setting id</param>
        /// <param name="value">Setting value</param>
        public void SaveSetting(string tableName, int id, string value)
        {
        }

        /// <summary> Set values to settings specified by name </summary>
        /// <param name="tableName">The name of setting group</param>
        /// <param name="settingItems">Setting items to set</param>
        public void SaveSettings(string tableName, List<ISettingItem> settingItems)
        {
            var fileName = GetFileName(tableName);

            // Saving overwrites the whole group file; items are not merged with what is already
            // there.
            var content = JsonConvert.SerializeObject(settingItems);

            File.WriteAllText(fileName, content, EncodingController.CurrentEncoding);
        }

        private static string GetFileName(string tableName)
        {
            var executingAssemblyDirectory = AssemblyHelper.ExecutingAssemblyDirectory;
            var combine = Path.Combine(executingAssemblyDirectory, tableName);
            // ChangeExtension replaces any existing extension on tableName. For example, "a.b"
            // becomes "a.json", not "a.b.json".
            return Path.ChangeExtension(combine, "json");
        }
    }
}
