/*
 * Maps each electrical system type to a 16x16 or 32x32 icon from the shared image resources, as a
 * GDI+ Bitmap or as a WPF BitmapSource. GetBitmap picks the table by size, falls back to a blank
 * 1x1 bitmap for an unlisted type, and resets the resolution to 96 DPI. GetBitmapSource passes
 * that result through the converter.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Imaging;
using DraneDex.Helpers.Common.Converters;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Resources.Common.Images;

namespace DraneDex.Model.Elements.Images
{
    public static class SytaDorElectricalSystemTypeImage
    {
        /// <summary>
        /// Filled once when the class is first used, so every later call for a listed type returns
        /// the same Bitmap object. Setting its resolution or disposing it therefore affects every
        /// later caller.
        /// </summary>
        private static readonly Dictionary<SytaDorElectricalSystemType, Bitmap> Dictionary16x16 = new Dictionary<SytaDorElectricalSystemType, Bitmap>
        {
            {SytaDorElectricalSystemType.PowerCircuit       , ImageElectricalElement.Power_16x16},
            {SytaDorElectricalSystemType.Communication      , ImageElectricalElement.Communication_16x16},
            {SytaDorElectricalSystemType.Controls           , ImageElectricalElement.Controls_16x16},
            {SytaDorElectricalSystemType.Data               , ImageElectricalElement.Data_16x16},
            {SytaDorElectricalSystemType.FireAlarm          , ImageElectricalElement.FireAlarm_16x16},
            {SytaDorElectricalSystemType.NurseCall          , ImageElectricalElement.NurseCall_16x16},
            {SytaDorElectricalSystemType.Security           , ImageElectricalElement.Security_16x16},
            {SytaDorElectricalSystemType.Telephone          , ImageElectricalElement.Telephone_16x16},
            {SytaDorElectricalSystemType.UndefinedSystemType, ImageElectricalElement.ElectricalSystem_16x16},
        };

        private static readonly Dictionary<SytaDorElectricalSystemType, Bitmap> Dictionary32x32 = new Dictionary<SytaDorElectricalSystemType, Bitmap>
        {
            {SytaDorElectricalSystemType.PowerCircuit       , ImageElectricalElement.Power_32x32},
            {SytaDorElectricalSystemType.Communication      , ImageElectricalElement.Communication_32x32},
            {SytaDorElectricalSystemType.Controls           , ImageElectricalElement.Controls_16x16},
            {SytaDorElectricalSystemType.Data               , ImageElectricalElement.Data_32x32},
            {SytaDorElectricalSystemType.FireAlarm          , ImageElectricalElement.FireAlarm_32x32},
            {SytaDorElectricalSystemType.NurseCall          , ImageElectricalElement.NurseCall_32x32},
            {SytaDorElectricalSystemType.Security           , ImageElectricalElement.Security_32x32},
            {SytaDorElectricalSystemType.Telephone          , ImageElectricalElement.Telephone_32x32},
            {SytaDorElectricalSystemType.UndefinedSystemType, ImageElectricalElement.ElectricalSystem_32x32},
        };

        public static BitmapSource GetBitmapSource(SytaDorElectricalSystemType sytaDorElectricalSystemType, ImageSize imageSize)
        {
            var bitmap = GetBitmap(sytaDorElectricalSystemType, imageSize);
            return BitmapConverter.Bitmap2BitmapImage(bitmap);
        }

        public static Bitmap GetBitmap(SytaDorElectricalSystemType sytaDorElectricalSystemType, ImageSize imageSize)
        {
            // Any size other than Image16x16 selects the 32x32 table, so every other ImageSize
            // value is treated as large.
            var dictionary = imageSize == ImageSize.Image16x16 ? Dictionary16x16 : Dictionary32x32;
            // Unlike the table entries, the fallback is a new 1x1 bitmap on each call, so the
            // caller who receives it owns it.
            var image = dictionary.ContainsKey(sytaDorElectricalSystemType) ? dictionary[sytaDorElectricalSystemType] : new Bitmap(1,1); // Default value
            ImageHelper.SetDefaultResolution(image);
            return image;
        }
    }
}
