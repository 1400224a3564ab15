/*
 * Picks the bitmap for an electrical equipment node or panel at the configured ImageSize. A node
 * is resolved through its ReferenceElement: a system type item gets its system type image, a panel
 * gets its category image, and anything else gets null. A bare panel gets the same image as a
 * panel node.
 */
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Images;
using DraneDex.Model.Interfaces.Electrical;
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters.Electrical
{
    public class ElectricalEquipmentImageConverter : IValueConverter
    {
        /// <summary>
        /// This can be set from binding markup; it defaults to 16x16 and is passed unchanged to
        /// every image lookup below.
        /// </summary>
        public Model.Interfaces.Enums.ImageSize ImageSize { get; set; } = Model.Interfaces.Enums.ImageSize.Image16x16;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                // The node case is tested before the panel case, so an object that is both is
                // resolved through its reference element.
                case INode node:
                {
                    switch (node.ReferenceElement)
                    {
                        case SytaDorElectricalSystemTypeItem sytaDorElectricalSystemTypeItem:
                            return SytaDorElectricalSystemTypeImage.GetBitmapSource(sytaDorElectricalSystemTypeItem.SytaDorElectricalSystemType, ImageSize);
                        case IElectricalPanel electricalPanel:
                            return SytaDorBuiltInCategoryImage.GetBitmapSource(electricalPanel, ImageSize);
                        default:
                            return null;
                    }
                }
                case IElectricalPanel electricalPanel:
                    return SytaDorBuiltInCategoryImage.GetBitmapSource(electricalPanel, ImageSize);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
