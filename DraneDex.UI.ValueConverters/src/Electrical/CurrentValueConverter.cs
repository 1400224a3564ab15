/*
 * Turns an electrical element or a plain number into display text for a current, with an optional
 * unit and, for three-phase loads, an optional asymmetry note. Convert tries the input shapes in a
 * fixed order and formats numbers with the invariant culture. GetUnits and GetAsymmetry append
 * suffixes that depend on the two flags. Any exception is logged and yields null.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Helpers.Common.Math;
using DraneDex.Resources.Common;
using DraneDex.Resources.Common.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters.Electrical
{
    public class CurrentValueConverter : IValueConverter
    {
        /// <summary>
        /// When true, GetUnits appends a space and the ampere unit text to each numeric result.
        /// </summary>
        public bool ShowUnits { get; set; } = false;

        /// <summary>
        /// When true, three-phase results end with the percentage from GetAsymmetry; single values
        /// never show it.
        /// </summary>
        public bool ShowAsymmetry { get; set; } = false;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // This is checked before the IsPower branch, so an element with three-phase data
                // lists all three phase currents, separated by " - ", instead of one combined
                // current.
                if (value is IElectrical electrical && electrical.PowerElectrical?.ThreePhases is { } threePhases)
                {
                    return Rounding.Round(threePhases.EstimateCurrent1, 3, 3).ToString(CultureInfo.InvariantCulture) + " - " + Rounding.Round(threePhases.EstimateCurrent2, 3, 3).ToString(CultureInfo.InvariantCulture) + " - " + Rounding.Round(threePhases.EstimateCurrent3, 3, 3).ToString(CultureInfo.InvariantCulture) + GetUnits() + GetAsymmetry(threePhases);
                }

                if (value is IElectrical { IsPower: true } power)
                {
                    return Rounding.Round(power.PowerElectrical.EstimateCurrent, 3, 3).ToString(CultureInfo.InvariantCulture) + GetUnits();
                }

                if (value is double || value is decimal)
                {
                    // DecimalConverterRound turns the boxed double or decimal into a double?, and
                    // GetValueOrDefault maps a null result to 0. A result that is not a double
                    // makes the cast throw, and the catch turns that into null.
                    return Rounding.Round(((double?)new DecimalConverterRound().Convert(value, targetType, parameter, culture)).GetValueOrDefault(), 3, 3).ToString(CultureInfo.InvariantCulture) + GetUnits();
                }

                if (value is int intValue)
                {
                    return string.Format("{0}", intValue) + GetUnits();
                }

                // Any other input falls back to its own ToString, and null gives an empty string.
                return value?.ToString() ?? string.Empty;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                Logger.Error(e);
                return null;
            }
        }

        private string GetAsymmetry(IElectricalThreePhases threePhases)
        {
            if (!ShowAsymmetry) return string.Empty;

            List<double> threePhasesList = new List<double> { threePhases.EstimateCurrent1, threePhases.EstimateCurrent2, threePhases.EstimateCurrent3 };
            // Asymmetry is the relative gap between the smallest and largest phase. For 10, 8 and
            // 9 A, Min/Max is 0.8, so 1 - 0.8 = 0.2 goes through Rounding.Round, and the
            // multiplication by 100 turns it into a percentage.
            double asymmetry = Rounding.Round(1 - threePhasesList.Min() / threePhasesList.Max()) * 100;

            // All three phases at zero give 0/0, which is NaN; that case and any value under 0.01
            // are shown as 0.
            asymmetry = asymmetry < 0.01 || double.IsNaN(asymmetry) ? 0 : asymmetry;

            return string.Format(" ({0} {1} %)", Resources.Common.UserInterface.Dictionary.asymmetry, asymmetry);
        }

        private string GetUnits()
        {
            return ShowUnits ? " " + Units.A : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning null makes the binding one-way, so edits in the target are never written
            // back.
            return null;
        }
    }
}
