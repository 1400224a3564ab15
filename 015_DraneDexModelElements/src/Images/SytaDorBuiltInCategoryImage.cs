using System.Windows.Media.Imaging;
using DraneDex.Helpers.Common.Converters;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Resources.Common.Images;

namespace DraneDex.Model.Elements.Images
{
    /// <summary>
    /// Icon of an electrical element by its Revit category: a circuit shows the icon of its
    /// electrical system type, a panel the panel icon.
    /// </summary>
    public static class SytaDorBuiltInCategoryImage
    {
        public static BitmapSource GetBitmapSource(IElectricalCircuit electricalCircuit, ImageSize imageSize)
        {
            return SytaDorElectricalSystemTypeImage.GetBitmapSource(electricalCircuit.SytaDorElectricalSystemType, imageSize);
        }

        public static BitmapSource GetBitmapSource(IElectricalPanel electricalPanel, ImageSize imageSize)
        {
            // As for system types, any size other than 16x16 takes the 32x32 image.
            var image = imageSize == ImageSize.Image16x16 ? ImageElectricalElement.Panel_16x16 : ImageElectricalElement.Panel_32x32;
            ImageHelper.SetDefaultResolution(image);
            return BitmapConverter.Bitmap2BitmapImage(image);
        }
    }
}
