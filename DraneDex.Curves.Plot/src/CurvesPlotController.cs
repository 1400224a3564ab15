/*
 * Static hooks let slider controls ask for a redraw without holding a reference to the plot.
 * AllowRefresh gates the curve refresh, and both delegates stay null until some code assigns them.
 */
using System;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Curves.Plot
{
    internal class CurvesPlotController
    {
        #region Singleton

        private static CurvesPlotController _Instanse;

        private CurvesPlotController()
        {
        }

        private static CurvesPlotController Instanse => _Instanse ?? (_Instanse = new CurvesPlotController());

        #endregion Singleton

        /// <summary>
        /// In CurveSlider this flag gates only RefreshCurves, not RefreshTripUnitSettings.
        /// </summary>
        internal static bool AllowRefresh { get; set; }
        internal static Action RefreshCurves { get; set; }
        internal static Action<IElectricalDeviceContainer> RefreshTripUnitSettings { get; set; }
    }
}
