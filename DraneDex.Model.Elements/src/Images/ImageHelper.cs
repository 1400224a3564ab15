/*
 * Sets a bitmap's horizontal and vertical resolution to 96 DPI, changing the bitmap that is passed
 * in.
 */
using System.Drawing;

namespace DraneDex.Model.Elements.Images
{
    public class ImageHelper
    {
        public static void SetDefaultResolution(Bitmap bitmap)
        {
            bitmap.SetResolution(96.0f, 96.0f);
        }
    }
}
