/*
 * Builds the small set of WPF visuals that show what a circuit contains, to be laid out side by
 * side. Convert picks one of three builders: a single spare image when the circuit type is
 * nonzero, a panel icon with the panel's bold name when the circuit holds exactly one panel, and
 * otherwise one category icon per distinct element category with counts. Each builder returns a
 * new List<object> of Image and TextBlock instances, and input that is not a circuit yields null.
 */
using DraneDex.Model.Elements.Images;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Model_Electrical_Elements = DraneDex.Model.Interfaces.Electrical;
using Model_Electrical_Enums = DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.UI.ValueConverters.Electrical
{
    public class ElectricalElementsImagesValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                // The guarded case has to come first, because the unguarded case below would
                // otherwise match every circuit, including spares.
                case Model_Electrical_Elements.IElectricalCircuit electricalCircuit when electricalCircuit.CircuitType != 0:
                    return GetObjectSpare(electricalCircuit);
                case Model_Electrical_Elements.IElectricalCircuit electricalCircuit:
                {
                    List<Model_Electrical_Elements.IElectricalElement> electricalElements = electricalCircuit.ElectricalElements;
                    // Only a circuit whose single element is a panel gets the panel view. A panel
                    // among other elements, or a lone element that is not a panel, goes to the
                    // category view.
                    return electricalElements.Count == 1 && electricalElements[0].ElectricalType == Model_Electrical_Elements.ElectricalType.ElectricalPanel ? GetObjectPanel(electricalElements[0] as Model_Electrical_Elements.IElectricalPanel) : GetObjectsElements(electricalElements);
                }
            }

            return null;
        }

        private static List<object> GetObjectSpare(Model_Electrical_Elements.IElectricalCircuit electricalCircuit)
        {
            return new List<object>
            {
                new Image
                {
                    // A fixed width of 50 around a 32x32 bitmap with Stretch.None keeps the image
                    // at its natural size, centred in a wider slot. The bitmap is fetched twice,
                    // once for the height and once for the source.
                    Width = 50,
                    Height = SytaDorBuiltInCategoryImage.GetBitmapSource(electricalCircuit, ImageSize.Image32x32).Height,
                    Stretch = System.Windows.Media.Stretch.None,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Source = SytaDorBuiltInCategoryImage.GetBitmapSource(electricalCircuit, ImageSize.Image32x32)
                }
            };
        }

        private static List<object> GetObjectPanel(Model_Electrical_Elements.IElectricalPanel electricalPanel)
        {
            List<object> objects = new List<object>();
            System.Windows.Media.Imaging.BitmapSource bitmapSource = SytaDorBuiltInCategoryImage.GetBitmapSource(electricalPanel, ImageSize.Image16x16);
            Image image = new Image { Width = bitmapSource.Width, Height = bitmapSource.Height, Stretch = System.Windows.Media.Stretch.None, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Source = bitmapSource };
            objects.Add(image);
            // The leading space inside the Run separates the name from the icon before it.
            objects.Add(new TextBlock(new Run(" " + electricalPanel.Name)) { FontWeight = FontWeights.DemiBold });

            return objects;
        }

        private static List<object> GetObjectsElements(IList<Model_Electrical_Elements.IElectricalElement> electricalElements)
        {
            List<object> objects = new List<object>();
            // Categories are deduplicated and sorted by enum value, so the icons come out in a
            // stable order whatever the order of the elements.
            List<Model_Electrical_Enums.SytaDorBuiltInCategory> electricalCoreBuiltInCategories = electricalElements.Select(n => n.SytaDorBuiltInCategory).Distinct().OrderBy(n => n).ToList();
            foreach (Model_Electrical_Enums.SytaDorBuiltInCategory coreBuiltInCategory in electricalCoreBuiltInCategories)
            {
                System.Windows.Media.Imaging.BitmapSource bitmapSource = SytaDorBuiltInCategoryImage.GetBitmapSource(coreBuiltInCategory, ImageSize.Image16x16);
                Image image = new Image { Width = bitmapSource.Width, Height = bitmapSource.Height, Stretch = System.Windows.Media.Stretch.None, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Source = bitmapSource };
                objects.Add(image);

                int count = electricalElements.Count(n => n.SytaDorBuiltInCategory == coreBuiltInCategory);
                // The count text appears whenever the circuit has more than one element, even for
                // a category with only one. For example, elements of categories A, A and B give
                // A's icon with ×2 and B's icon with ×1, while a single element gives just its
                // icon.
                if (electricalElements.Count > 1 || count > 1) objects.Add(new TextBlock(new Run($"×{count} ")));
            }

            return objects;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way, so calling ConvertBack throws.
            throw new NotImplementedException();
        }
    }
}
