/*
 * Base class for device tables in this view; it turns the show-only-valid option on when
 * constructed.
 */
using DraneDex.UI.DeviceManager.ViewModels;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
	public abstract class DevicesTableViewModel : AbstractDevicesTableViewModel
	{
		protected DevicesTableViewModel()
		{
			ShowOnlyValidVisibility = true;
		}
	}
}
