/*
 * Round-trips one setting item with a Cyrillic value through NonRevitSettingStorage. The item is
 * saved under a table named after the fixture, loaded back and compared by id and value. TearDown
 * deletes that table's .json file beside the executing assembly, so a later run starts without it.
 */
using System.Collections.Generic;
using System.IO;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Settings;
using DraneDex.Model.Interfaces.Settings;
using NUnit.Framework;

namespace DraneDex.Tests.NonRevit
{
    /// <summary>
    /// 008's setting storage outside Revit: one JSON file a setting table, written in the
    /// current encoding (1251 by default).
    /// </summary>
    [TestFixture]
    public class NonRevitSettingStorageTests
    {
        private const string TableName = nameof(NonRevitSettingStorageTests);

        [TearDown]
        public void TearDown() =>
            File.Delete(Path.Combine(AssemblyHelper.ExecutingAssemblyDirectory, TableName + ".json"));

        [Test]
        public void ACyrillicSettingComesBackAsItWasSaved()
        {
            var storage = new NonRevitSettingStorage();
            storage.SaveSettings(TableName, new List<ISettingItem> {new SettingItem(7, "Освещение")});

            var loaded = storage.LoadSettings(TableName);

            Assert.That(loaded[0].Id, Is.EqualTo(7));
            // The value must come back character for character, which exercises the encoding used
            // to write and read the file.
            Assert.That(loaded[0].Value, Is.EqualTo("Освещение"));
        }
    }
}
