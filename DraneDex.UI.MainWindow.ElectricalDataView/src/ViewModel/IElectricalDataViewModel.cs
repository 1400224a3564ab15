/*
 * Contract pairing a content view model with a devices-table view model, both replaceable through
 * setters.
 */
using DraneDex.UI.DeviceManager.ViewModels;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    public interface IElectricalDataViewModel
    {
        ContentViewModel ContentViewModel { get; set; }
        AbstractDevicesTableViewModel DevicesTableViewModel { get; set; }
    }
}
