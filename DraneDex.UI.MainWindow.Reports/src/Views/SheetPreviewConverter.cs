using System;
using System.Globalization;
using System.Windows.Data;
using DraneDex.Controllers;

namespace DraneDex.UI.MainWindow.Reports.Views
{
    /// <summary>
    /// Shows a sheet id as the preview control the preview controller builds for it; 0 shows
    /// nothing.
    /// </summary>
    public class SheetPreviewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is int sheetId && sheetId != 0 ? SytaDorController.PreviewController.CreateView(sheetId) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
