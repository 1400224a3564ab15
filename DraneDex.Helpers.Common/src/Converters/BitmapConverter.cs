/*
 * Converts images between System.Drawing bitmaps and WPF bitmap types, either by encoding them in
 * memory or through a GDI bitmap handle. Every method logs any exception and returns null instead
 * of throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.Helpers.Common.Converters
{
  public static class BitmapConverter
  {
    [DllImport("gdi32.dll")]
    private static extern bool DeleteObject(IntPtr hObject);

    public static Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
    {
      try
      {
        using (var outStream = new MemoryStream())
        {
          BitmapEncoder enc = new BmpBitmapEncoder();
          enc.Frames.Add(BitmapFrame.Create(bitmapImage));
          enc.Save(outStream);
          // A Bitmap read from a stream needs that stream to stay open, so a copy is returned
          // before the using block disposes it.
          using (var bitmap = new Bitmap(outStream))
            return new Bitmap(bitmap);
        }
      }
      catch (Exception e)
      {
        Logger.Error(e);
        return null;
      }
    }

    public static BitmapImage Bitmap2BitmapImage(Bitmap bitmap)
    {
      try
      {
        using (var memory = new MemoryStream())
        {
          bitmap.Save(memory, ImageFormat.Png);
          memory.Position = 0;
          var bitmapImage = new BitmapImage();
          bitmapImage.BeginInit();
          bitmapImage.StreamSource = memory;
          // OnLoad reads all pixels during EndInit, so the image outlives the disposed stream;
          // Freeze then makes it usable from other threads.
          bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
          bitmapImage.EndInit();
          bitmapImage.Freeze();
          return bitmapImage;
        }
      }
      catch (Exception e)
      {
        Logger.Error(e);
        return null;
      }
    }

    public static BitmapSource Bitmap2BitmapSource(this Bitmap bitmap)
    {
      try
      {
        // A null input returns null without logging anything.
        if (bitmap == null)
          return null;
        var hBitmap = bitmap.GetHbitmap();
        try
        {
          return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero,
            System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
        finally
        {
          DeleteObject(hBitmap);
        }
      }
      catch (Exception e)
      {
        Logger.Error(e);
        return null;
      }
    }
  }
}
