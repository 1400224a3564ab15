/*
 * Mirrors five electrical settings as formatted strings for ribbon text boxes, and turns text
 * typed into those boxes back into setting values. UpdateItemValues first pushes every current
 * setting through the matching property setter. It then follows PropertyChanged, so host-side
 * changes reach the boxes the same way. Each setter parses the text, scales percentages by 1/100,
 * reformats and caches the string, queues the setting write through the external event, and copies
 * the string to every subscribed text box. Unparsable text leaves the cache unchanged and puts the
 * last good string back into the boxes.
 */
using Autodesk.Revit.UI;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using System;
using System.ComponentModel;
using System.Linq;

namespace DraneDex.AddIn
{
    public class RibbonBindingProperties
    {
        /// <summary>
        /// Holds the pending settings writes for the external event handler; each setter adds its
        /// write just before Raise, so writes that have not run yet are kept and run together.
        /// </summary>
        public static Action UpdateSettingAction;

        public static IExternalEventHandler ExternalEventHandler = new UpdateSettingExternalEvent();
        /// <summary>
        /// Settings are written from this event rather than directly in the setter because Revit
        /// runs an external event's handler in its own API context after Raise.
        /// </summary>
        public ExternalEvent UpdateSettingExternalEvent = ExternalEvent.Create(ExternalEventHandler);

        private string _cableReservePercent;
        private string _circuitBreakerDeviation;
        private string _designTemperature;
        private string _rebalanceLoadDeviation;
        private string _voltageDrop;

        private static RibbonBindingProperties _instance;

        /// <summary>
        /// Created lazily on first access, which is usually the first Update* call from
        /// UpdateItemValues.
        /// </summary>
        internal static RibbonBindingProperties Instance => _instance ?? (_instance = new RibbonBindingProperties());      

        /// <summary>
        /// Text the user commits in a ribbon box is set on the matching property.
        /// </summary>
        static RibbonBindingProperties()
        {
            RibbonItemDefinitions.CableLengthReserveTextBoxDefinition.TextValueChanged = n => Instance.CableReservePercent = n;
            RibbonItemDefinitions.CircuitBreakerDeviationTextBoxDefinition.TextValueChanged = n => Instance.CircuitBreakerDeviation = n;
            RibbonItemDefinitions.RebalanceLoadDeviationTextBoxDefinition.TextValueChanged = n => Instance.RebalanceLoadDeviation = n;
            RibbonItemDefinitions.DesignTemperatureTextBoxDefinition.TextValueChanged = n => Instance.DesignTemperature = n;
            RibbonItemDefinitions.VoltageDropAllowableTextBoxDefinition.TextValueChanged = n => Instance.VoltageDrop = n;
        }

        /// <summary>
        /// Must run after SytaDorController.ElectricalSettings exists; every call adds another
        /// PropertyChanged subscription.
        /// </summary>
        public static void UpdateItemValues()
        {
            UpdateCableReservePercent();
            UpdateCircuitBreakerDeviation();
            UpdateDesignTemperature();
            UpdateRebalanceLoadDeviation();
            UpdateVoltageDrop();

            // Subscribed after the initial push, so from here on each changed setting refreshes
            // only its own property.
            SytaDorController.ElectricalSettings.PropertyChanged += ElectricalSettingsOnPropertyChanged;
        }

        private static void ElectricalSettingsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Cases must match the settings property names exactly; any other name is ignored.
            switch (e.PropertyName)
            {
                case "CableReservePercent":
                    UpdateCableReservePercent();
                    break;
                case "CircuitBreakerDeviation":
                    UpdateCircuitBreakerDeviation();
                    break;
                case "DesignTemperature":
                    UpdateDesignTemperature();
                    break;
                case "RebalanceLoadDeviation":
                    UpdateRebalanceLoadDeviation();
                    break;
                case "VoltageDrop":
                    UpdateVoltageDrop();
                    break;
            }
        }

        private static void UpdateCableReservePercent()
        {
            // Passes the stored fraction unrounded as a percentage number for the setter, which
            // parses it back: 0.15 becomes "15" and is divided to 0.15 again. A value such as
            // 0.126 comes back as 0.126, so no rounded value is written to the settings.
            Instance.CableReservePercent = (SytaDorController.ElectricalSettings.CableReservePercent * 100).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void UpdateCircuitBreakerDeviation()
        {
            Instance.CircuitBreakerDeviation = (SytaDorController.ElectricalSettings.CircuitBreakerDeviation * 100).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void UpdateDesignTemperature()
        {
            // No unit here; the setter parses the bare number and appends " °C" itself.
            Instance.DesignTemperature = SytaDorController.ElectricalSettings.DesignTemperature.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void UpdateRebalanceLoadDeviation()
        {
            Instance.RebalanceLoadDeviation = (SytaDorController.ElectricalSettings.RebalanceLoadDeviation * 100).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void UpdateVoltageDrop()
        {
            // The setter shows one decimal place, unlike the other percentages: 0.025 shows as "2.5 %".
            Instance.VoltageDrop = (SytaDorController.ElectricalSettings.VoltageDrop * 100).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        public string CableReservePercent
        {
            get => _cableReservePercent;
            set
            {
                // While the lock reports Locked, assignments are dropped, including ones the text
                // boxes make when UpdateTextBoxes changes them.
                if (RibbonItemValuesLock.Locked)
                    return;

                // The using block disposes the lock on every exit path, including the early
                // returns below.
                using (new RibbonItemValuesLock(false))
                {
                    // Typed percentages are whole numbers: "12" or "12 %" gives 0.12. NaN divided
                    // by 100 stays NaN.
                    var validValue = DoubleParse(value) / 100;

                    if (Double.IsNaN(validValue))
                    {
                        // Rejected input resets the boxes to the last cached string, which the
                        // getter still returns.
                        UpdateTextBoxes(RibbonItemDefinitions.CableLengthReserveTextBoxDefinition, CableReservePercent);
                        return;
                    }

                    var newValue = validValue.ToString("P0", System.Globalization.CultureInfo.InvariantCulture);

                    // Comparing formatted strings means 12.4 and 12 both show "12 %", and the
                    // second is ignored once the first is cached.
                    if (_cableReservePercent == newValue)
                        return;

                    _cableReservePercent = newValue;

                    // The unrounded parsed value is compared and stored, so the settings can hold
                    // 0.124 while the box shows "12 %".
                    if (!SytaDorController.ElectricalSettings.CableReservePercent.Equals(validValue))
                    {
                        QueueSettingUpdate(
                            delegate
                            {
                                SytaDorController.ElectricalSettings.CableReservePercent = validValue;
                            });

                        UpdateSettingExternalEvent.Raise();
                    }

                    // Runs even when no settings write was needed, so every subscribed box ends up
                    // with the normalized text.
                    UpdateTextBoxes(RibbonItemDefinitions.CableLengthReserveTextBoxDefinition, CableReservePercent);
                }
            }
        }

        public string CircuitBreakerDeviation
        {
            get => _circuitBreakerDeviation;
            set
            {
                if (RibbonItemValuesLock.Locked)
                    return;

                using (new RibbonItemValuesLock(false))
                {
                    var validValue = DoubleParse(value) / 100;

                    if (double.IsNaN(validValue))
                    {
                        UpdateTextBoxes(RibbonItemDefinitions.CircuitBreakerDeviationTextBoxDefinition, CircuitBreakerDeviation);
                        return;
                    }

                    var newValue = validValue.ToString("P0", System.Globalization.CultureInfo.InvariantCulture);

                    if (_circuitBreakerDeviation == newValue)
                        return;

                    _circuitBreakerDeviation = newValue;

                    if (!SytaDorController.ElectricalSettings.CircuitBreakerDeviation.Equals(validValue))
                    {
                        QueueSettingUpdate(
                            delegate
                            {
                                SytaDorController.ElectricalSettings.CircuitBreakerDeviation = validValue;
                            });

                        UpdateSettingExternalEvent.Raise();
                    }

                    UpdateTextBoxes(RibbonItemDefinitions.CircuitBreakerDeviationTextBoxDefinition, CircuitBreakerDeviation);
                }
            }
        }

        public string DesignTemperature
        {
            get => _designTemperature;
            set
            {
                if (RibbonItemValuesLock.Locked)
                    return;

                using (new RibbonItemValuesLock(false))
                {
                    // Temperature is taken as typed, with no division by 100.
                    var validValue = DoubleParse(value);

                    if (Double.IsNaN(validValue))
                    {
                        UpdateTextBoxes(RibbonItemDefinitions.DesignTemperatureTextBoxDefinition, DesignTemperature);
                        return;
                    }

                    // Example: "25 °C" is trimmed to 25 and shown again as "25 °C".
                    var newValue = validValue.ToString("N0", System.Globalization.CultureInfo.InvariantCulture) + " °C";

                    if (_designTemperature == newValue)
                        return;

                    _designTemperature = newValue;

                    if (!SytaDorController.ElectricalSettings.DesignTemperature.Equals(validValue))
                    {
                        QueueSettingUpdate(
                            delegate
                            {
                                SytaDorController.ElectricalSettings.DesignTemperature = validValue;
                            });

                        UpdateSettingExternalEvent.Raise();
                    }

                    UpdateTextBoxes(RibbonItemDefinitions.DesignTemperatureTextBoxDefinition, DesignTemperature);
                }
            }
        }

        public string RebalanceLoadDeviation
        {
            get => _rebalanceLoadDeviation;
            set
            {
                if (RibbonItemValuesLock.Locked)
                    return;

                using (new RibbonItemValuesLock(false))
                {
                    var validValue = DoubleParse(value) / 100;

                    if (double.IsNaN(validValue))
                    {
                        UpdateTextBoxes(RibbonItemDefinitions.RebalanceLoadDeviationTextBoxDefinition, RebalanceLoadDeviation);
                        return;
                    }

                    var newValue = validValue.ToString("P0", System.Globalization.CultureInfo.InvariantCulture);

                    if (_rebalanceLoadDeviation == newValue)
                        return;

                    _rebalanceLoadDeviation = newValue;

                    if (!SytaDorController.ElectricalSettings.RebalanceLoadDeviation.Equals(validValue))
                    {
                        QueueSettingUpdate(
                            delegate
                            {
                                SytaDorController.ElectricalSettings.RebalanceLoadDeviation = validValue;
                            });

                        UpdateSettingExternalEvent.Raise();
                    }

                    UpdateTextBoxes(RibbonItemDefinitions.RebalanceLoadDeviationTextBoxDefinition, RebalanceLoadDeviation);
                }
            }
        }

        public string VoltageDrop
        {
            get => _voltageDrop;
            set
            {
                if (RibbonItemValuesLock.Locked)
                    return;

                using (new RibbonItemValuesLock(false))
                {
                    // Example: "2,5" becomes "2.5", parses to 2.5 and divides to 0.025.
                    var validValue = DoubleParse(value) / 100;

                    if (Double.IsNaN(validValue))
                    {
                        UpdateTextBoxes(RibbonItemDefinitions.VoltageDropAllowableTextBoxDefinition, VoltageDrop);
                        return;
                    }

                    var newValue = validValue.ToString("P1", System.Globalization.CultureInfo.InvariantCulture);

                    if (_voltageDrop == newValue)
                        return;

                    _voltageDrop = newValue;

                    if (!SytaDorController.ElectricalSettings.VoltageDrop.Equals(validValue))
                    {
                        QueueSettingUpdate(
                            delegate
                            {
                                SytaDorController.ElectricalSettings.VoltageDrop = validValue;
                            });

                        UpdateSettingExternalEvent.Raise();
                    }

                    UpdateTextBoxes(RibbonItemDefinitions.VoltageDropAllowableTextBoxDefinition, VoltageDrop);
                }
            }
        }

        private static void QueueSettingUpdate(Action update)
        {
            var pending = UpdateSettingAction;
            UpdateSettingAction = delegate
            {
                UpdateSettingAction = null;
                pending?.Invoke();
                update();
            };
        }

        private static double DoubleParse(string value)
        {
            // Trim removes only leading and trailing percent, space, degree and C characters, so
            // "15 %" and "25 °C" parse but "1 5" does not. Commas are always read as decimal
            // points, so "1,500" gives 1.5. Null is read as 0, while empty or whitespace-only text
            // fails and returns NaN.
            if (!Double.TryParse(
                    value?.Trim('%', ' ', '°', 'C').Replace(',', '.') ?? "0",
                    System.Globalization.NumberStyles.Number,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out var result)
                )
                return Double.NaN;

            return result;
        }

        private static void UpdateTextBoxes(RibbonTextBoxDefinition ribbonTextBoxDefinition, string value)
        {
            // Only boxes whose text differs are written, which limits the change notifications the
            // boxes send back.
            foreach (var ribbonTextBox in ribbonTextBoxDefinition.SubscribedTextBoxes.Where(n => n.TextValue != value))
            {
                ribbonTextBox.TextValue = value;
            }
        }
    }
}
