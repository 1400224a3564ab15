/*
 * Writes two tab-separated schedule lines into a sheet through ExcelConverter's private static
 * steps, called by reflection. It saves the workbook to a temporary .xlsx and reads it back with
 * NPOI to check cell text, numeric typing and column width.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DraneDex.Controllers.ExcelConverter;
using NPOI.XSSF.UserModel;
using NUnit.Framework;

namespace DraneDex.Tests.Devices
{
    /// <summary>
    /// ConvertFromTxt asks for the target through a SaveFileDialog (WPF) and opens the file when
    /// done, so the export is followed through the steps that write the sheet and save it.
    /// </summary>
    [TestFixture]
    public class ExcelConverterTests
    {
        [Test]
        public void ScheduleLinesAreSavedCellByCellAndReadBack()
        {
            // With these flags GetMethod finds only non-public static methods; if a name changes
            // it returns null and Invoke throws.
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            // The second line has an empty third field between two tabs, and "16" is expected back
            // as a number, not text.
            var lines = new List<string> {"Panel\tCircuit\tBreaker\tCurrent", "ЩР-1\t1\t\t16"};

            var workBook = new XSSFWorkbook();
            var workSheet = workBook.CreateSheet("ЩР-1");
            typeof(ExcelConverter).GetMethod("WriteContent", flags).Invoke(null, new object[] {workSheet, lines});
            typeof(ExcelConverter).GetMethod("SetWidthColumns", flags).Invoke(null, new object[] {workSheet});
            typeof(ExcelConverter).GetMethod("SaveExcelFile", flags).Invoke(null, new object[] {path, workBook});

            using (var stream = File.OpenRead(path))
            {
                var sheet = new XSSFWorkbook(stream).GetSheet("ЩР-1");
                Assert.That(sheet.GetRow(0).GetCell(3).StringCellValue, Is.EqualTo("Current"));
                Assert.That(sheet.GetRow(1).GetCell(2).StringCellValue, Is.Empty);
                Assert.That(sheet.GetRow(1).GetCell(3).NumericCellValue, Is.EqualTo(16));
                // Widths are in 1/256 of a character, so 2048 means at least eight characters.
                Assert.That(sheet.GetColumnWidth(2), Is.GreaterThanOrEqualTo(2048));
            }
            // Reached only when every assertion passes, so a failing run leaves the temporary file
            // behind.
            File.Delete(path);
        }
    }
}
