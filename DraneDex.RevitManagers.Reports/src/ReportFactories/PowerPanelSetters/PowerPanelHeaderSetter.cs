/*
 * Fills the parameters of a Revit header family instance on a power panel diagram sheet from the
 * panel's electrical model. SetParameters stores the instance and the parts of the panel it needs
 * in static fields through SetProperties, then runs private setters that read those fields and
 * write values with RevitParameterHelper.SetParameter, and finally clears the fields with
 * ResetProperties. The first sheet gets the full set of values: devices, cabinet, cable, currents,
 * loads, short-circuit data and voltage. Later sheets refresh only phase, neutral and scheme
 * notes. Most setters catch and log their own exceptions, so one failed value does not stop the
 * others; the shared static state means calls must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common.Math;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitManagers.Reports.Helpers;
using DraneDex.Resources.Common.Families;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.RevitManagers.Reports.ReportFactories.PowerPanelSetters
{
    public static class PowerPanelHeaderSetter
    {
        /// <summary>
        /// Writes every header value for one sheet; owner must be an IElectricalPanel, otherwise
        /// SetProperties throws before any parameter is written.
        /// </summary>
        public static void SetParameters(FamilyInstance headerInstance, 
            Model.Interfaces.Common.IElement owner, bool isFirstSheet)
        {
            // Must run first, because every setter below reads the static fields filled here
            // instead of taking arguments.
            SetProperties(headerInstance, owner);

            // Common settings for all sheets:
            RevitParameterHelper.SetParameter(headerInstance, ParametersAnnotation.PanelData, isFirstSheet ? 1 : 0);

            if (isFirstSheet) // Settings for first sheet:
            {
                SetAdditionalDevices();
                SetCabinet();
                SetCable();
                SetCableLength();
                SetCircuitBreaker();
                // Runs after SetCircuitBreaker, so the SupplyPanel_Designation it writes (the
                // parent panel name) replaces the breaker designation written by
                // SetCircuitBreakerSupplyPanel.
                SetCircuitDesignation();
                SetCurrents();
                SetDescriptionAndRooms();
                SetEnergyMeter();
                SetImage();
                SetLoads();
                SetMountingMethod();
                SetNeutral();
                SetParameters();
                SetPhase();
                SetSchemeNotes();
                SetVoltage();
            }
            else // Settings for next sheets
            {
                // Later sheets repeat only these values; all other parameters keep what the family
                // already holds.
                SetPhase();
                SetNeutral();
                SetSchemeNotes();
            }

            // Clears the static references so the instance and panel are not held between calls;
            // it is reached only when no exception leaves the setters, and SetEnergyMeter has no
            // catch of its own.
            ResetProperties();
        }
        
        private static void SetProperties(FamilyInstance headerInstance, Model.Interfaces.Common.IElement owner)
        {
            _headerInstance = headerInstance;
            
            // A null owner also fails the as-cast and throws here, so every later setter may
            // assume _electricalPanel is set.
            _electricalPanel = owner as IElectricalPanel ??
                               throw new InvalidCastException("owner is not a IElectricalPanel");

            _panelPower = _electricalPanel.PowerElectrical;
            _panelDevices = _electricalPanel.Devices;
            _electricalCircuit = _electricalPanel.ElectricalCircuit;
            _parentPanel = _electricalPanel.ElectricalPanel;
            // Energy meters are left out because SetEnergyMeter reports them separately; the
            // remaining order decides which device lands in the Device2 and Device3 slots.
            _nonEnergyMeterDevices = _panelDevices.AdditionalDevices
                .Where(n => n.Device is not EnergyMeter).ToList();
        }

        private static void ResetProperties()
        {
            _headerInstance = null;
            _electricalPanel = null;
            _panelPower = null;
            _panelDevices = null;
            _electricalCircuit = null;
            _parentPanel = null;
            _nonEnergyMeterDevices = null;
        }

        /// <summary>
        /// Both slots share one try, so an exception while writing Device2 also skips Device3.
        /// </summary>
        private static void SetAdditionalDevices()
        {
            try
            {
                SetAdditionalDevice2();
                SetAdditionalDevice3();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Takes the first non-meter device for the Device2 slot; with an empty list none of the
        /// Device2 parameters are written.
        /// </summary>
        private static void SetAdditionalDevice2()
        {
            if (!_nonEnergyMeterDevices.Any()) return;
            
            IDeviceInstance additionalDevice = _nonEnergyMeterDevices[0];
                
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.Device2_TypeIndex, additionalDevice.Device.GetDeviceTypeIndex());
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.Device2, additionalDevice.Device.GetDescriptionForDiagram());
            // BreakNeutral is 1 or 0 from DeviceHelper.GetSwitchNeutral using this panel's phase
            // count; a device that is not an AbstractElectricalDevice is passed as null by the
            // as-cast.
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.Device2_BreakNeutral,
                DeviceHelper.GetSwitchNeutral(_panelPower.PhasesNumber, 
                    additionalDevice.Device as AbstractElectricalDevice) ? 1 : 0);
            // Auxiliary product types are joined one per line, for example two devices of types
            // "A" and "B" give "A\nB"; no auxiliary devices give an empty string.
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.Device2_AuxDevices, string.Join("\n", additionalDevice
                    .AuxiliaryDevices.Select(n => n.Device.Product.Type)));
        }

        private static void SetAdditionalDevice3()
        {
            // The Device3 slot needs a second non-meter device, at index 1.
            if (_nonEnergyMeterDevices.Count < 2)
                return;
            
            IDeviceInstance additionalDevice = _nonEnergyMeterDevices[1];
                
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.Device3_TypeIndex, additionalDevice.Device.GetDeviceTypeIndex());
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.Device3, additionalDevice.Device.GetDescriptionForDiagram());
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.Device3_BreakNeutral,
                DeviceHelper.GetSwitchNeutral(_panelPower.PhasesNumber, 
                    additionalDevice.Device as AbstractElectricalDevice) ? 1 : 0);
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.Device3_AuxDevices, string.Join("\n", additionalDevice
                        .AuxiliaryDevices.Select(n => n.Device.Product.Type)));
        }

        private static void SetCabinet()
        {
            try
            {
                // The panel name is written first, so later cabinet failures inside this try do
                // not prevent it.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.PanelName, _electricalPanel.Name);
                
                // Only the first cabinet supplies the catalog type and bus current, and only if it
                // is a PowerCabinet; otherwise both fall back to empty text and 0.
                PowerCabinet cab = _electricalPanel?.Cabinets?.FirstOrDefault() as PowerCabinet;
                string cabCatNr = cab?.Product.Type ?? string.Empty;

                int cabBusCur = cab?.BusCurrent ?? 0;
                // A bus current of 0 or less is written as an empty string instead of "0".
                string busCurent = cabBusCur > 0 ? cabBusCur.ToString() : string.Empty;

                // Every cabinet contributes "PartNr: Height × Width × Depth", joined by ", "; for
                // one cabinet of type "T", part "P", 2000 × 800 × 400 the Cabinet value becomes "T
                // P: 2000 × 800 × 400".
                string cabPan = string.Join(", ", _electricalPanel?.Cabinets?
                    .Select(n => $"{n?.Product.PartNr}: {n?.Product.Height} × " +
                                    $"{n?.Product.Width} × {n?.Product.Depth}") ?? 
                                new List<string>());
                
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.BusCurrent, busCurent);
                RevitParameterHelper.SetParameter(_headerInstance, 
                    ParametersAnnotation.Cabinet, $"{cabCatNr} {cabPan}");
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        
        private static void SetCable()
        {
            try
            {
                ICable cable = _electricalCircuit?.Devices.Cable;
                // Without a cable neither CableType nor CableSection is written.
                if (cable == null) return;
                
                string cableType = cable.Product.Type;
                int cableCores = cable.Cores;
                double cableSectionCore = cable.SectionCore;
                int? cablesCount = _electricalCircuit?.Devices.CablesCount;

                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CableType, cableType);
                // The count prefix appears only for more than one cable; 2 cables of 5 cores at
                // 2.5 give "2 × 5×2.5", while a null count compares false and gives "5×2.5". The
                // section is formatted with the current culture, unlike the lengths below.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CableSection,
                    $"{(cablesCount > 1 ? $"{cablesCount} × " : string.Empty)}" +
                    $"{cableCores}×{cableSectionCore}");
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        
        private static void SetCableLength()
        {
            try
            {
                // Each length is divided by 1000 and rounded up, for example 12345 gives 12.345
                // and then "13"; a missing, zero or negative length is written as an empty string.
                string cableLength = _electricalCircuit?.CableLength > 0
                    ? Math.Ceiling((_electricalCircuit?.CableLength ?? 0) / 1000).ToString(CultureInfo.InvariantCulture)
                    : string.Empty;
                
                string cableLengthInCableTray = _electricalCircuit?.CableLengthInCableTray > 0
                    ? Math.Ceiling((_electricalCircuit?.CableLengthInCableTray ?? 0) / 1000).ToString(CultureInfo.InvariantCulture)
                    : string.Empty;
                
                string cableLengthOutsideCableTray = _electricalCircuit?.CableLengthOutsideCableTray > 0
                    ? Math.Ceiling((_electricalCircuit?.CableLengthOutsideCableTray ?? 0) / 1000).ToString(CultureInfo.InvariantCulture)
                    : string.Empty;

                // The maximum length is shown only when it is positive and differs from
                // CableLength, so an equal value is not printed twice.
                string cableLengthMax = _electricalCircuit?.CableLengthMax > 0 &&
                                    !Equals(_electricalCircuit?.CableLengthMax, _electricalCircuit?.CableLength) ?
                    Math.Ceiling((_electricalCircuit?.CableLengthMax ?? 0) / 1000).ToString(CultureInfo.InvariantCulture) : string.Empty;
                
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CableLength, cableLength);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CableLengthInCableTray, cableLengthInCableTray);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CableLengthOutsideCableTray, cableLengthOutsideCableTray);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CableLengthMax, cableLengthMax);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        
        private static void SetCircuitBreaker()
        {
            // Supply side first, then this panel's own breaker; each only writes when its breaker
            // is a SwitchDisconnector.
            SetCircuitBreakerSupplyPanel();
            SetCircuitBreakerPanel();
        }
        
        private static void SetCircuitBreakerSupplyPanel()
        {
            try
            {
                // A circuit with no breaker, or a breaker of another type, leaves all SupplyPanel
                // device parameters unwritten.
                if (_electricalCircuit?.Devices.CircuitBreaker is not SwitchDisconnector switchDisconnector) return;

                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_Designation, _electricalCircuit?.Devices.CircuitBreakerDesignation);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_Device_TypeIndex, switchDisconnector.GetDeviceTypeIndex());
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_Device, switchDisconnector.GetDescriptionForDiagram());
                // The neutral flag uses this panel's phase count, not the parent panel's.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_Device_BreakNeutral,
                    DeviceHelper.GetSwitchNeutral(_panelPower.PhasesNumber, switchDisconnector) ? 1 : 0);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private static void SetCircuitBreakerPanel()
        {
            try
            {
                // The panel's own incoming breaker fills the Device1 slots.
                if (_panelDevices.CircuitBreaker is not SwitchDisconnector switchDisconnector) return;

                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Device1_Designation, _panelDevices.CircuitBreakerDesignation);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Device1_TypeIndex, switchDisconnector.GetDeviceTypeIndex());
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Device1, switchDisconnector.GetDescriptionForDiagram());
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Device1_BreakNeutral,
                    DeviceHelper.GetSwitchNeutral(_panelPower.PhasesNumber, switchDisconnector) ? 1 : 0);
                // Lists the breaker instance's additional devices followed by its auxiliary
                // devices, one per line; a null CircuitBreakerInstance short-circuits the whole
                // chain to null, which becomes an empty list and an empty string.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Device1_AuxDevices,
                    string.Join("\n", _panelDevices.CircuitBreakerInstance?.AdditionalDevices
                        .Concat(_panelDevices.CircuitBreakerInstance?.AuxiliaryDevices)
                        .Select(n => n.Device.Product.Type) ?? new List<string>()));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        
        private static void SetCircuitDesignation()
        {
            try
            {
                // Overwrites the breaker designation written earlier in
                // SetCircuitBreakerSupplyPanel; with no parent panel the value becomes empty.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_Designation, _parentPanel?.Name ?? string.Empty);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Designation, _electricalPanel.Name);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private static void SetCurrents()
        {
            try
            {
                // Each current is rounded twice, first by Rounding.Round to 3 places and then by
                // Math.Round to 2 places, which uses banker's rounding by default.
                double current = Math.Round(Rounding.Round(_electricalPanel?.PowerElectrical.EstimateCurrent ?? 0, 3), 2);
                // The supply current falls back in order: the parent panel's supply circuit, this
                // panel's supply circuit, then this panel's own current.
                double supplyPanelCurrent = Math.Round(Rounding.Round(_parentPanel?.ElectricalCircuit?.PowerElectrical.EstimateCurrent ??
                                                                      _electricalCircuit?.PowerElectrical.EstimateCurrent ?? current, 3), 2);
                
                
                // Zero or negative currents are written as empty strings rather than "0".
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_CurrentEstiamte, supplyPanelCurrent > 0 ?
                        supplyPanelCurrent.ToString(CultureInfo.InvariantCulture) : string.Empty);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CurrentEstimate, current > 0 ?
                        current.ToString(CultureInfo.InvariantCulture) : string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        
        private static void SetDescriptionAndRooms()
        {
            SetDescriptionAndRoomsSupplyPanel();
            SetDescriptionAndRoomsPanel();
        }
        
        private static void SetDescriptionAndRoomsSupplyPanel()
        {
            try
            {
                // The supply description comes from the scheme notes of the circuit that feeds the
                // parent panel.
                string cableNotes = _parentPanel?.ElectricalCircuit?.SchemeNotes;
                
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_Description, cableNotes);

                string roomNumber = _parentPanel?.Room?.Number;
                // The room text is Dictionary.rm, a space, and the room number.
                string roomNum = string.IsNullOrEmpty(roomNumber) ? string.Empty : $"{Dictionary.rm} {roomNumber}";

                // SupplyPanel_Rooms is written only when the parent has a room number, whereas
                // Rooms below is always written, empty when there is no number.
                if (!string.IsNullOrEmpty(roomNumber))
                {
                    RevitParameterHelper.SetParameter(_headerInstance,
                        ParametersAnnotation.SupplyPanel_Rooms, roomNum);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private static void SetDescriptionAndRoomsPanel()
        {
            try
            {
                // Collects only non-empty parts, so a load name "Pumps" with no notes gives
                // "Pumps", both give two lines, and neither gives an empty string.
                List<string> powerNotes = new List<string>();

                string loadName = _electricalCircuit?.LoadName;
                string schemeNotes = _electricalCircuit?.SchemeNotes;
                
                if (!string.IsNullOrEmpty(loadName))
                {
                    powerNotes.Add(loadName);
                }
                
                if (!string.IsNullOrEmpty(schemeNotes))
                {
                    powerNotes.Add(schemeNotes);
                }

                string description = string.Join("\n", powerNotes);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Description, description);

                string roomNumber = _electricalPanel?.Room?.Number;
                string roomNum = string.IsNullOrEmpty(roomNumber) ? string.Empty : $"{Dictionary.rm} {roomNumber}";
                
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Rooms, roomNum);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private static void SetEnergyMeter()
        {
            var additionalDevices = _panelDevices.AdditionalDevices;
            // Only the first energy meter among the additional devices is reported; its current
            // transformers are found among its auxiliary devices.
            var energyMeter = additionalDevices.FirstOrDefault(n =>
                n?.Device is EnergyMeter);
            List<IDeviceInstance> currentTransformers = energyMeter?.AuxiliaryDevices
                .Where(n => n.Device is CurrentTransformer).ToList() ?? new List<IDeviceInstance>();
            var currentTransformer = currentTransformers.FirstOrDefault();

            string energyMeterModel = energyMeter?.Device.ModelAsString;
            // Drops everything up to and including the first space, so "ABC X1" becomes "X1"; a
            // space at index 0 or no space keeps the whole string, and a null model gives -1.
            int spaceIndex = energyMeterModel?.IndexOf(' ') ?? -1;
            if (spaceIndex > 0)
                energyMeterModel = energyMeterModel?.Substring(spaceIndex + 1) ?? string.Empty;
            
            // The product type and the shortened model are separated by "\r" only when a model
            // remains; with no meter the interpolated nulls give an empty string.
            string energyMeterDevice = $"{energyMeter?.Device.Product.Type}" +
                                       $"{(string.IsNullOrEmpty(energyMeterModel) ? string.Empty : "\r")}" +
                                       $"{energyMeterModel}";
            
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.EnergyMeter, energyMeter != null ? 1 : 0);
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.EnergyMeterDevice, energyMeterDevice);
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.CurrentTransformer, currentTransformers.Any() ? 1 : 0);
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.CurrentTransformerDevice, currentTransformer?.Device.ModelAsString ?? string.Empty);
            // The transformer count is written only for three-phase panels with at least one
            // transformer; single-phase panels get an empty string.
            RevitParameterHelper.SetParameter(_headerInstance,
                ParametersAnnotation.CurrentTransformerCount, _panelPower.PhasesNumber == PhasesNumber.Three && 
                                                              currentTransformers.Any() ? 
                    currentTransformers.Count.ToString() : string.Empty);
        }

        private static void SetImage()
        {
        }

        private static void SetLoads()
        {
            try
            {
                // Loads are divided by 1000; with no parent panel both supply loads become 0 and
                // are still written as "0".
                double supplyLoadTrue = (_parentPanel?.PowerElectrical.TrueLoad ?? 0) / 1000;
                double supplyLoadTrueEstimate = (_parentPanel?.PowerElectrical.EstimateTrueLoad ?? 0) / 1000;
                
                // Loads are rounded by Rounding.Round to 4 places and then by Math.Round to 3
                // places before invariant-culture formatting.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_LoadTrue, Math.Round(Rounding.Round(supplyLoadTrue, 4), 3)
                        .ToString(CultureInfo.InvariantCulture));
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_LoadTrueEstimate, Math.Round(Rounding.Round(supplyLoadTrueEstimate, 4), 3)
                        .ToString(CultureInfo.InvariantCulture));
                
                double loadTrue = _panelPower.TrueLoad / 1000;
                double loadTrueEstimate = _panelPower.EstimateTrueLoad / 1000;
                
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.LoadTrue, Math.Round(Rounding.Round(loadTrue, 4), 3)
                        .ToString(CultureInfo.InvariantCulture));
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.LoadTrueEstimate, Math.Round(Rounding.Round(loadTrueEstimate, 4), 3)
                        .ToString(CultureInfo.InvariantCulture));
                
                // The power factor gets a single Math.Round to 3 places with no Rounding.Round
                // step.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.PowerFactor, Math.Round(_panelPower.PowerFactor, 3)
                        .ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        
        private static void SetParameters()
        {
            try
            {
                // Each supply value is empty when there is no parent panel, and GetValueAsString
                // also returns empty for values that round to zero or below.
                string scSupply1Phase = _parentPanel != null
                    ? GetValueAsString(_parentPanel?.PowerElectrical.ShortCurrent1 ?? 0)
                    : string.Empty;
                
                string scSupply3Phase = _parentPanel != null
                    ? GetValueAsString(_parentPanel?.PowerElectrical.ShortCurrent3 ?? 0)
                    : string.Empty;
                
                string supply3PhaseShock = _parentPanel != null
                    ? GetValueAsString(_parentPanel?.PowerElectrical.ShockShortCurrent3 ?? 0)
                    : string.Empty;
                
                string voltageDropSupply = _parentPanel != null && _parentPanel?.PowerElectrical.VoltageDrop > 0
                    ? _parentPanel?.PowerElectrical.VoltageDropAsString
                    : string.Empty;
                
                // Unlike the other supply fields, SupplyPanel_CurrentShort is written as "0" when
                // there is no parent panel; it holds the same single-phase short current as
                // SupplyPanel_CurrentShort1ph.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_CurrentShort, Math.Round(
                        _parentPanel != null ? Rounding.Round(_parentPanel.PowerElectrical.ShortCurrent1, 3) : 0, 2)
                        .ToString(CultureInfo.InvariantCulture));
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_CurrentShort1ph, scSupply1Phase);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_CurrentShort3ph, scSupply3Phase);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_CurrentShort3phShock, supply3PhaseShock);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_VoltageDrop, voltageDropSupply);
                
                string scPanel1Phase = GetValueAsString(_panelPower.ShortCurrent1);
                string scPanel3Phase = GetValueAsString(_panelPower.ShortCurrent3);
                string panel3PhaseShock = GetValueAsString(_panelPower.ShockShortCurrent3);
                // The voltage drop text comes from VoltageDropAsString, but only when the numeric
                // drop is above zero.
                string voltageDropPanel = _panelPower.VoltageDrop > 0
                    ? _panelPower.VoltageDropAsString
                    : string.Empty;
                
                // CurrentShort and CurrentShort1ph both receive the single-phase short-circuit
                // value.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CurrentShort, scPanel1Phase);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CurrentShort1ph, scPanel1Phase);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CurrentShort3ph, scPanel3Phase);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CurrentShort3phShock, panel3PhaseShock);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.VoltageDrop, voltageDropPanel);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Rounds by Rounding.Round to 3 places, then by Math.Round to 2 places; a result of 0 or
        /// less becomes an empty string, so a value that rounds to 0.00 shows as blank.
        /// </summary>
        private static string GetValueAsString(double value)
        {
            double roundedValue = Math.Round(Rounding.Round(value, 3), 2);
            
            return roundedValue > 0
                ? roundedValue.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }

        private static void SetPhase()
        {
            try
            {
                // The supply side reads the parent panel's power data, while the panel side below
                // reads the circuit that feeds this panel rather than _panelPower.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_ThreePhase, _parentPanel?.PowerElectrical.Phase == Phase.L123 ? 1 : 0);
                // Phase is written as its enum number; a missing parent panel or circuit gives 0.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SupplyPanel_Phase, (int)(_parentPanel?.PowerElectrical.Phase ?? 0));
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.ThreePhase, _electricalCircuit?.PowerElectrical.Phase == Phase.L123 ? 1 : 0);
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Phase, (int)(_electricalCircuit?.PowerElectrical.Phase ?? 0));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private static void SetMountingMethod()
        {
            try
            {
                // CableMounting is passed as is, so a missing circuit writes null.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.CableMountingMethod, _electricalCircuit?.CableMounting);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        
        private static void SetNeutral()
        {
            try
            {
                // NeutralWire is 0 only for a 4-core cable; any other core count, or no cable at
                // all, gives 1.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.NeutralWire,
                    _electricalCircuit?.Devices.Cable?.Cores == 4 ? 0 : 1);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private static void SetSchemeNotes()
        {
            try
            {
                // Uses the panel's own scheme notes, not the supply circuit's notes used in the
                // description.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.SchemeNotes, _electricalPanel.SchemeNotes);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private static void SetVoltage()
        {
            try
            {
                double voltage = _panelPower.Voltage;
                // Single-phase voltage is rounded up; for other phase counts the voltage is
                // multiplied by √3 and rounded to the nearest 5, so 230 gives 398.37, then 79.67
                // fives, which rounds to 80, giving 400.
                double roundedVoltage = _panelPower.PhasesNumber == PhasesNumber.One
                    ? Math.Ceiling(voltage)
                    : Math.Round(Math.Sqrt(3) * voltage / 5) * 5;
            
                // The interpolation formats the number with the current culture.
                RevitParameterHelper.SetParameter(_headerInstance,
                    ParametersAnnotation.Voltage, $"{roundedVoltage}");
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        #region Fields
        
        /// <summary>
        /// Header instance that every setter writes to; set only during a SetParameters call.
        /// </summary>
        private static FamilyInstance _headerInstance;
        private static IElectricalPanel _electricalPanel;
        /// <summary>
        /// Panel that feeds this panel; may be null, so supply-side setters check it or fall back
        /// to empty values.
        /// </summary>
        private static IElectricalPanel _parentPanel;
        /// <summary>
        /// Circuit that feeds this panel; it provides the cable, the supply breaker, the lengths
        /// and the panel-side phase.
        /// </summary>
        private static IElectricalCircuit _electricalCircuit;
        private static IPowerElectrical _panelPower;
        private static IElectricalDeviceContainer _panelDevices;
        /// <summary>
        /// Additional devices that are not energy meters; index 0 fills the Device2 slot and index
        /// 1 fills the Device3 slot.
        /// </summary>
        private static List<IDeviceInstance> _nonEnergyMeterDevices;
        
        #endregion
    }
}
