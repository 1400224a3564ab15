/*
 * Turns an equipment category, a panel or a circuit into a WPF BitmapSource icon in a small or a
 * large size. A category is looked up in one of two fixed tables, chosen by ImageSize. A panel
 * goes through its own category, while a circuit is chosen by its circuit type. Every path ends in
 * ToBitmapSource, which sets the bitmap's default resolution and converts it to a BitmapImage, so
 * each call returns a newly converted image.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Imaging;
using DraneDex.Helpers.Common.Converters;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Resources.Common.Images;

namespace DraneDex.Model.Elements.Images
{
    /// <summary>
    /// Icons of the equipment categories, of panels (by their category) and of spare and space circuits.
    /// </summary>
    public static class SytaDorBuiltInCategoryImage
    {
        /// <summary>
        /// Small icons. The panel and transformer entries point at 16x20 resources, so not every
        /// image in this table matches its 16x16 name.
        /// </summary>
        private static readonly Dictionary<SytaDorBuiltInCategory, Bitmap> Dictionary16x16 = new Dictionary<SytaDorBuiltInCategory, Bitmap>
        {
            {SytaDorBuiltInCategory.UndefinedCategory         , ImageElectricalElement.Component_16x16},
            {SytaDorBuiltInCategory.ElectricalEquipment       , ImageElectricalElement.Panel_16x16},
            {SytaDorBuiltInCategory.ElectricalEquipment1Phase , ImageElectricalElement.Panel_1_16x20},
            {SytaDorBuiltInCategory.ElectricalEquipment2Phase , ImageElectricalElement.Panel_2_16x20},
            {SytaDorBuiltInCategory.ElectricalEquipment3Phases, ImageElectricalElement.Panel_3_16x20},
            {SytaDorBuiltInCategory.CommunicationDevices      , ImageElectricalElement.Communication_16x16},
            {SytaDorBuiltInCategory.DataDevices               , ImageElectricalElement.Data_16x16},
            {SytaDorBuiltInCategory.ElectricalFixtures        , ImageElectricalElement.ElectricalFixture_16x16},
            {SytaDorBuiltInCategory.FireAlarmDevices          , ImageElectricalElement.FireAlarm_16x16},
            {SytaDorBuiltInCategory.LightingDevices           , ImageElectricalElement.LightingDevice_16x16},
            {SytaDorBuiltInCategory.LightingFixtures          , ImageElectricalElement.LightingFixture_16x16},
            {SytaDorBuiltInCategory.MechanicalEquipment       , ImageElectricalElement.MechanicalEquipment_16x16},
            {SytaDorBuiltInCategory.NurseCallDevices          , ImageElectricalElement.NurseCall_16x16},
            {SytaDorBuiltInCategory.SecurityDevices           , ImageElectricalElement.Security_16x16},
            {SytaDorBuiltInCategory.TelephoneDevices          , ImageElectricalElement.Telephone_16x16},
            {SytaDorBuiltInCategory.Transformer               , ImageElectricalElement.Transformer_16x20},
        };

        /// <summary>
        /// Large icons with the same keys as the small table. UndefinedCategory gets a different
        /// picture here than in the small table.
        /// </summary>
        private static readonly Dictionary<SytaDorBuiltInCategory, Bitmap> Dictionary32x32 = new Dictionary<SytaDorBuiltInCategory, Bitmap>
        {
            {SytaDorBuiltInCategory.UndefinedCategory         , ImageElectricalElement.Family_32x32},
            {SytaDorBuiltInCategory.ElectricalEquipment       , ImageElectricalElement.Panel_32x32},
            {SytaDorBuiltInCategory.ElectricalEquipment1Phase , ImageElectricalElement.Panel_1_32x32},
            {SytaDorBuiltInCategory.ElectricalEquipment2Phase , ImageElectricalElement.Panel_2_32x32},
            {SytaDorBuiltInCategory.ElectricalEquipment3Phases, ImageElectricalElement.Panel_3_32x32},
            {SytaDorBuiltInCategory.CommunicationDevices      , ImageElectricalElement.Communication_32x32},
            {SytaDorBuiltInCategory.DataDevices               , ImageElectricalElement.Data_32x32},
            {SytaDorBuiltInCategory.ElectricalFixtures        , ImageElectricalElement.ElectricalFixture_32x32},
            {SytaDorBuiltInCategory.FireAlarmDevices          , ImageElectricalElement.FireAlarm_32x32},
            {SytaDorBuiltInCategory.LightingDevices           , ImageElectricalElement.LightingDevice_32x32},
            {SytaDorBuiltInCategory.LightingFixtures          , ImageElectricalElement.LightingFixture_32x32},
            {SytaDorBuiltInCategory.MechanicalEquipment       , ImageElectricalElement.MechanicalEquipment_32x32},
            {SytaDorBuiltInCategory.NurseCallDevices          , ImageElectricalElement.NurseCall_32x32},
            {SytaDorBuiltInCategory.SecurityDevices           , ImageElectricalElement.Security_32x32},
            {SytaDorBuiltInCategory.TelephoneDevices          , ImageElectricalElement.Telephone_32x32},
            {SytaDorBuiltInCategory.Transformer               , ImageElectricalElement.Transformer_32x32},
        };

        public static BitmapSource GetBitmapSource(SytaDorBuiltInCategory sytaDorBuiltInCategory, ImageSize imageSize)
        {
            // Any size other than Image16x16 falls through to the large table.
            var dictionary = imageSize == ImageSize.Image16x16 ? Dictionary16x16 : Dictionary32x32;
            // A category found in neither table yields a blank 1x1 bitmap, so a missing key gives
            // an empty image rather than a KeyNotFoundException.
            return ToBitmapSource(dictionary.ContainsKey(sytaDorBuiltInCategory) ? dictionary[sytaDorBuiltInCategory] : new Bitmap(1, 1));
        }

        public static BitmapSource GetBitmapSource(IElectricalPanel electricalPanel, ImageSize imageSize)
        {
            // A panel shows the icon of its own category; for example, ElectricalEquipment3Phases
            // gives the three-phase panel icon.
            return GetBitmapSource(electricalPanel.SytaDorBuiltInCategory, imageSize);
        }

        /// <summary>
        /// A spare or a space shows its own icon, any other circuit the electrical system's.
        /// </summary>
        public static BitmapSource GetBitmapSource(IElectricalCircuit electricalCircuit, ImageSize imageSize)
        {
            // Only Image16x16 picks the small resources; every other size gets the 32x32 ones.
            var small = imageSize == ImageSize.Image16x16;
            switch (electricalCircuit.CircuitType)
            {
                case CircuitType.Spare:
                    return ToBitmapSource(small ? ImageElectricalElement.Spare_16x16 : ImageElectricalElement.Spare_32x32);
                case CircuitType.Space:
                    return ToBitmapSource(small ? ImageElectricalElement.Space_16x16 : ImageElectricalElement.Space_32x32);
                // Circuits of every other type share the one electrical system icon.
                default:
                    return ToBitmapSource(small ? ImageElectricalElement.ElectricalSystem_16x16 : ImageElectricalElement.ElectricalSystem_32x32);
            }
        }

        private static BitmapSource ToBitmapSource(Bitmap bitmap)
        {
            // Table entries are created once at type initialisation, so the same Bitmap object for
            // a category reaches this method on every lookup.
            ImageHelper.SetDefaultResolution(bitmap);
            return BitmapConverter.Bitmap2BitmapImage(bitmap);
        }
    }
}
