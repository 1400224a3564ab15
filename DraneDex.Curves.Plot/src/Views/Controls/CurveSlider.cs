/*
 * A slider that, when the user releases its thumb, redraws the curves if refresh is allowed and
 * then refreshes trip unit settings for the container that owns the dragged item's device.
 */
using DraneDex.Model.Interfaces.Devices;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DraneDex.Curves.Plot.Views.Controls
{
    public class CurveSlider : Slider
    {
        protected override void OnThumbDragCompleted(DragCompletedEventArgs e)
        {
            if (CurvesPlotController.AllowRefresh)
                CurvesPlotController.RefreshCurves?.Invoke();

            // Runs only when the thumb's data context is a TripUnitCircuitBreakerItemView whose
            // SwitchDisconnectorInstance is a device with an IElectricalDeviceContainer owner.
            if (e.OriginalSource is Thumb thumb && thumb.DataContext is TripUnitCircuitBreakerItemView item &&
                item.SwitchDisconnectorInstance is IDeviceInstance device && device.Owner is IElectricalDeviceContainer electricalDeviceContainer)
                CurvesPlotController.RefreshTripUnitSettings?.Invoke(electricalDeviceContainer);
        }
    }
}
