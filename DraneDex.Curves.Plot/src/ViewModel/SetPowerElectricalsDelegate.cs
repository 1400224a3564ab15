/*
 * Delegate type for handing over an observable collection of power electricals.
 */
using System.Collections.ObjectModel;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Curves.Plot.ViewModel
{
	public delegate void SetPowerElectricals(ObservableCollection<IPowerElectrical> powerElectricals);
}
