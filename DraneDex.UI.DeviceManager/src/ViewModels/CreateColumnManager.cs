/*
 * Builds the column headers for a device table. A fixed map from property name to localized
 * caption is filtered by reflection against the device's runtime type and its Product's type. Only
 * names that one of the two actually declares as properties survive.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Resources.Common.UserInterface;

namespace DraneDex.UI.DeviceManager.ViewModels
{
    /// <summary>
    /// Column headers of the devices table: the caption of each device property (or of its
    /// product's PartNr and Url) the table shows.
    /// </summary>
    public static class CreateColumnManager
    {
        /// <summary>
        /// Keys must match property names exactly, case included, because GetHeaders looks them up
        /// by name. Several keys share one caption: both pole keys map to PolesCount and all three
        /// bus sizes map to SizeBurs. A table can therefore show repeated header texts.
        /// </summary>
        private static readonly IDictionary<string, string> Captions = new Dictionary<string, string>
        {
            { "ModelAsString", ColumnNames.Type },
            { "Name", ColumnNames.Name },
            { "PartNr", ColumnNames.PartNr },
            { "Url", ColumnNames.URL },
            { "Cores", ColumnNames.CableCores },
            { "SectionCore", ColumnNames.CableCoreSection },
            { "CurrentPermissible", ColumnNames.CurrentCablePermissible },
            { "Diameter", ColumnNames.CableDiameter },
            { "Weight", ColumnNames.WeightKgPerMeter },
            { "R1", ColumnNames.R1 },
            { "X1", ColumnNames.X1 },
            { "R0", ColumnNames.R0 },
            { "X0", ColumnNames.X0 },
            { "BreakingCapacity", ColumnNames.CurrentMax },
            { "Poles", ColumnNames.PolesCount },
            { "PolesListAsString", ColumnNames.PolesCount },
            { "PolesProtected", ColumnNames.PolesProtected },
            { "Curve", ColumnNames.Curve },
            { "RatedCurrent", ColumnNames.CurrentRated },
            { "LeakageCurrent", ColumnNames.CurrentLeakage },
            { "EarthLeakageProtectionClass", ColumnNames.TypeProtection },
            { "TripUnitRating", ColumnNames.TripUnitRating },
            { "TripUnitType", ColumnNames.TripUnit },
            { "Ti24", ColumnNames.Ti24 },
            { "DbContacts", ColumnNames.Contacts },
            { "VoltageControl", ColumnNames.VoltageControl },
            { "AccuracyClass", ColumnNames.AccuracyClass },
            { "DirectInput", ColumnNames.DirectInput },
            { "IsPulseOutput", ColumnNames.PulseOutput },
            { "IsMultiTariff", ColumnNames.MultiTariff },
            { "IsModbus", ColumnNames.ModbusRS485 },
            { "MountingLocations", ColumnNames.MountingLocation },
            { "CurrentTransformerRatio", ColumnNames.CurrentTransformerRatio },
            { "Profile", ColumnNames.Profile },
            { "BusSize1", ColumnNames.SizeBurs },
            { "BusSize2", ColumnNames.SizeBurs },
            { "BusSize3", ColumnNames.SizeBurs },
        };

        /// <summary>
        /// Header text by property name, for the properties the device or its product has.
        /// </summary>
        public static IDictionary<string, string> GetHeaders(IDevice device)
        {
            var headers = new Dictionary<string, string>();
            // GetProperty by name alone finds only public properties. A device with no Product is
            // checked against its own type only, while a null device throws. For example, a device
            // declaring Name whose Product declares PartNr yields exactly those two entries.
            foreach (var caption in Captions)
                if (device.GetType().GetProperty(caption.Key) != null || device.Product?.GetType().GetProperty(caption.Key) != null)
                    headers.Add(caption.Key, caption.Value);
            // A new dictionary is returned on each call. It is empty when the device shares no
            // property name with the map.
            return headers;
        }
    }
}
