/*
 * Writes a circuit's cable data into text parameters of a Revit family instance used as a report
 * row: the cable type and section, four lengths and the mounting method. SetParameters keeps the
 * instance and circuit in static fields, runs the three setters in a fixed order and then clears
 * the fields. Each setter catches and logs its own exceptions, so one failing step neither stops
 * the others nor skips the clearing. A parameter the family does not define is skipped through the
 * null-conditional call.
 */
using Autodesk.Revit.DB;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common.Families;
using System;
using System.Globalization;
using Logger = DraneDex.ServicePrograms.Logger;

namespace DraneDex.RevitManagers.Reports.ReportFactories.PowerPanelSetters
{
    public static class PanelDataSetter
    {
        private static FamilyInstance _dataInstance;
        private static IElectricalCircuit _electricalCircuit;

        /// <summary>
        /// The private setters read only the static fields, so they work only inside this call, and
        /// two calls must not overlap. PowerPanelDataSetter calls this method while its own fields
        /// are set, and the two classes keep separate state.
        /// </summary>
        public static void SetParameters(FamilyInstance dataInstance, IElectricalCircuit powerCircuit)
        {
            _dataInstance = dataInstance;
            _electricalCircuit = powerCircuit;
            SetCable();
            SetCableLength();
            SetMountingMethod();
            _dataInstance = null;
            _electricalCircuit = null;
        }
        private static void SetCable()
        {
            try
            {
                // With no cable, nothing is written, so the type and section parameters keep
                // whatever value they had before.
                if (_electricalCircuit.Devices.Cable is null) return;
                var cableType = _electricalCircuit.Devices.Cable.Product.Type;
                var coresNumber = _electricalCircuit.Devices.Cable.Cores;
                var cableSection = _electricalCircuit.Devices.Cable.SectionCore;
                var cablesCount = _electricalCircuit.Devices.CablesCount;

                _dataInstance.LookupParameter(ParametersAnnotation.CableType)
                    ?.Set(cableType);
                // The cable count prefix appears only for two or more parallel cables. For
                // example, 2 cables of 5 cores at 10 give "2 × 5×10", and a single cable of the
                // same kind gives "5×10".
                _dataInstance.LookupParameter(ParametersAnnotation.CableSection)
                    ?.Set($"{(cablesCount > 1 ? $"{cablesCount} × " : string.Empty)}{coresNumber}×{cableSection}");
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }

        }
        private static void SetCableLength()
        {
            try
            {
                var cablesCount = _electricalCircuit.Devices.CablesCount;
                // Lengths are divided by 1000 and rounded up, e.g. 12345 becomes 13. Zero or
                // negative values give an empty string so the field shows blank. The total length
                // is shared across parallel cables; with a CablesCount of zero the length field is
                // left blank.
                var length = (_electricalCircuit.CableLength > 0.0 && cablesCount > 0)
                    ? Math.Ceiling(_electricalCircuit.CableLength / cablesCount / 1000).ToString(CultureInfo.InvariantCulture)
                    : string.Empty;
                // The in-tray and outside-tray lengths are written as circuit totals. They are not
                // divided by CablesCount, unlike the main length above.
                var cableLengthInCableTray = (_electricalCircuit.CableLengthInCableTray > 0.0)
                    ? Math.Ceiling(_electricalCircuit.CableLengthInCableTray / 1000).ToString(CultureInfo.InvariantCulture)
                    : string.Empty;
                var cableLengthOutsideCableTray = (_electricalCircuit.CableLengthOutsideCableTray > 0.0)
                    ? Math.Ceiling(_electricalCircuit.CableLengthOutsideCableTray / 1000).ToString(CultureInfo.InvariantCulture)
                    : string.Empty;
                // The maximum length is left blank when it exactly equals CableLength, so it shows
                // only when it adds information. For example, with 12000 for both it is blank, but
                // a maximum of 15500 gives "16". It is not divided by the cable count.
                var lengthMax = (_electricalCircuit.CableLengthMax > 0.0 && !_electricalCircuit.CableLengthMax.Equals(_electricalCircuit.CableLength))
                    ? Math.Ceiling(_electricalCircuit.CableLengthMax / 1000).ToString(CultureInfo.InvariantCulture)
                    : string.Empty;

                _dataInstance.LookupParameter(ParametersAnnotation.CableLength)?.Set(length);
                _dataInstance.LookupParameter(ParametersAnnotation.CableLengthInCableTray)?.Set(cableLengthInCableTray);
                _dataInstance.LookupParameter(ParametersAnnotation.CableLengthOutsideCableTray)?.Set(cableLengthOutsideCableTray);
                _dataInstance.LookupParameter(ParametersAnnotation.CableLengthMax)?.Set(lengthMax);
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }

        private static void SetMountingMethod()
        {
            try
            {
                // The mounting value is passed to the parameter unchanged.
                _dataInstance.LookupParameter(ParametersAnnotation.CableMountingMethod)
                    ?.Set(_electricalCircuit.CableMounting);
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
    }
}
