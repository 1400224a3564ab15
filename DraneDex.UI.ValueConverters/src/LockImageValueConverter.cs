/*
 * Turns a bool lock flag into a one-item list holding a centered WPF Image of the lock or unlock
 * icon, shown at the bitmap's own size. Non-bool input gives null. Any exception during conversion
 * is logged and also gives null, and converting back is not supported.
 */
using DraneDex.Helpers.Common.Converters;
using DraneDex.Resources.Common.Images;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace DraneDex.UI.ValueConverters
{
    public class LockImageValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (!(value is bool)) return null;
                var lockValue = (bool)value;

                var lockImage = lockValue ? OtherImages.Lock_16x16 : OtherImages.Unlock_16x16;
                // The resource bitmap becomes a BitmapSource that WPF can display. Its Width and
                // Height size the Image so that Stretch None shows it unscaled.
                var bmpSource = lockImage.Bitmap2BitmapSource();

                var image = new Image
                {
                    Width = bmpSource.Width,
                    Height = bmpSource.Height,
                    Stretch = Stretch.None,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Source = bmpSource
                };

                // A new Image is built on each call, so every binding target gets its own element,
                // which matters because a WPF element can have only one parent.
                return new List<object> { image };
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
