/*
 * Turns tab-separated text into an .xlsx workbook with NPOI, after the user picks a save path in a
 * save dialog, then writes the file and opens it. Each public overload resolves the target path
 * first and returns quietly if the dialog is cancelled or the chosen existing file is locked. Only
 * after that is the content read or used. Each line becomes a row, split on tabs, with
 * numeric-looking cells stored as numbers, and the used columns are then sized. WriteContent and
 * SetWidthColumns share the static _columnCounter, so each sheet must be written and then sized
 * before the next sheet is written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DraneDex.ServicePrograms.Logger;
using Microsoft.Win32;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using DraneDex.Resources.Common.UserInterface;
using System.Windows;

namespace DraneDex.Controllers.ExcelConverter
{
    public static class ExcelConverter
    {
        /// <summary>
        /// Shared between WriteContent and SetWidthColumns: after WriteContent returns, it holds
        /// the widest row's cell count for that sheet.
        /// </summary>
        private static int _columnCounter;

        public static void ConvertFromTxt(List<string> content, string targetDirectory, string fileName)
        {
            var excelTargetPath = GetExcelTargetPath(targetDirectory, fileName);
            if (excelTargetPath == null) return;

            CreateAndOpenExcelFile(content, excelTargetPath);
        }
        public static void ConvertFromTxt(string txtSourcePath, string targetDirectory, string fileName)
        {
            var excelTargetPath = GetExcelTargetPath(targetDirectory, fileName);
            if(excelTargetPath == null) return;

            // The source file is read only after a path is chosen, so a cancelled dialog skips the
            // read.
            var content = GetContent(txtSourcePath);
            
            CreateAndOpenExcelFile(content, excelTargetPath);
        }

        public static void ConvertFromTxt(Dictionary<string, List<string>> content, string targetDirectory, string fileName)
        {
            var excelTargetPath = GetExcelTargetPath(targetDirectory, fileName);
            if (excelTargetPath == null) return;
            
            CreateAndOpenExcelFile(content, excelTargetPath);
        }

        private static void CreateAndOpenExcelFile(List<string> content, string excelTargetPath)
        {
            var workBook = new XSSFWorkbook();
            var workSheet = workBook.CreateSheet();

            WriteContent(workSheet, content);
            SetWidthColumns(workSheet);

            SaveExcelFile(excelTargetPath, workBook);
            OpenExcelFile(excelTargetPath);
        }
        
        private static void CreateAndOpenExcelFile(Dictionary<string, List<string>> content, string excelTargetPath)
        {
            var workBook = new XSSFWorkbook();

            for (var tableCounter = 0; tableCounter < content.Count; tableCounter++)
            {
                // Each dictionary entry becomes one sheet, named by its key, in the dictionary's
                // enumeration order.
                var keyValuePair = content.ElementAt(tableCounter);
                var sheetName = keyValuePair.Key;
                var table = keyValuePair.Value;
                var workSheet = workBook.CreateSheet(sheetName);
                
                WriteContent(workSheet, table);
                SetWidthColumns(workSheet);
             }
            
            SaveExcelFile(excelTargetPath, workBook);
            OpenExcelFile(excelTargetPath);
        }

        private static string GetExcelTargetPath(string targetDirectory, string fileName)
        {
            // Falls back to the shared documents folder when the directory is null, empty or does
            // not exist.
            var initialDirectory =
                !string.IsNullOrEmpty(targetDirectory) && Directory.Exists(targetDirectory)
                    ? targetDirectory
                    : Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

            Logger.Debug("initialDirectory: " + initialDirectory);

            var dlg = new Microsoft.Win32.SaveFileDialog
            {
                Filter = "Excel Files (*.xlsx)|*.xlsx|All Files (*.*)|*.*",
                FileName = fileName,
                InitialDirectory = initialDirectory
            };

            var result = dlg.ShowDialog();
            if (result != true) return null;

            var file = new FileInfo(dlg.FileName);

            // A new file needs no lock check; an existing file that cannot be opened exclusively
            // shows an error and returns null, so the caller aborts.
            if (File.Exists(dlg.FileName) && IsFileLocked(file))
            {
                MessageBox.Show(
                    DialogTexts.ErrorAccessFile + "\n\n" + dlg.FileName,
                    DialogTitles.Error, MessageBoxButton.OK, MessageBoxImage.Stop);
                return null;
            }

            // By this point result is already true, so this returns dlg.FileName.
            return result == true ? dlg.FileName : null;
        }

        private static List<string> GetContent(string txtSourcePath)
        {
            return File.ReadAllLines(txtSourcePath).ToList();
        }

        private static void WriteContent(ISheet xssfSheet, List<string> lines)
        {
            var rowIndex = 0;
            var maxColumns = 0;
            lines.ForEach(line =>
            {
                _columnCounter = 0;
                var xssfRow = xssfSheet.CreateRow(rowIndex++);
                // StringSplitOptions.None keeps empty fields, so "a\t\tb" yields three cells, the
                // middle one an empty string.
                var colContents = line.Split(new[] {"\t"}, StringSplitOptions.None);
                foreach (var value in colContents)
                {
                    var cell = xssfRow.CreateCell(_columnCounter++);
                    // Parsing uses the current culture. A value that parses is stored as a numeric
                    // cell, and anything else is stored as text.
                    if (double.TryParse(value, out var number))
                        cell.SetCellValue(number);
                    else
                        cell.SetCellValue(value);
                }
                // Lines with 2 and 5 fields leave maxColumns at 5.
                maxColumns = Math.Max(maxColumns, _columnCounter);
            });
            _columnCounter = maxColumns;
        }

        private static void SetWidthColumns(ISheet xssfSheet)
        {
            // _columnCounter holds the cell count of the widest line written, so every used
            // column is sized.
            for (var i = 0; i < _columnCounter; i++)
            {
                xssfSheet.AutoSizeColumn(i);
                // NPOI widths are in 1/256 of a character, so columns narrower than 8 characters
                // are widened to 8.
                if (xssfSheet.GetColumnWidth(i) < 2048) xssfSheet.SetColumnWidth(i, 2048);
            }
        }

        private static void SaveExcelFile(string excelTargetPath, XSSFWorkbook xssfWorkbook)
        {
            // FileMode.Create overwrites an existing file at this path.
            using (var fileStreamTarget = new FileStream(excelTargetPath, FileMode.Create, FileAccess.Write))
            {
                xssfWorkbook.Write(fileStreamTarget);
            }
        }

        private static void OpenExcelFile(string excelTargetPath)
        {
            // Passes the path to the shell, which opens it in the application associated with
            // .xlsx files.
            if (File.Exists(excelTargetPath)) Process.Start(excelTargetPath);
        }

        private static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // Read access with FileShare.None fails with IOException if any other handle is
                // open on the file, and the file is not modified.
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                return true;
            }
            finally
            {
                // Releases the handle so the check itself does not keep the file locked before it
                // is saved.
                stream?.Close();
            }

            //file is not locked
            return false;
        }
    }
}
