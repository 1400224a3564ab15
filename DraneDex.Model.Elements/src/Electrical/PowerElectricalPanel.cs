/*
 * Wraps an electrical panel with its power-cabinet settings, a settable transformer and a
 * distribution-system label, and derives the panel's maximum device current. Id, Name and
 * PowerElectrical are read live from the panel rather than stored.
 */
using System.Linq;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Helpers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    public class PowerElectricalPanel : NotifyPropertyChanged, IPowerElectricalPanel
    {
        private string _distributionSystemAsString;

        public PowerElectricalPanel(IElectricalPanel electricalPanel)
        {
            ReferenceElement = electricalPanel;
            ElectricalPanel = electricalPanel;
            // New panels start fed by cable, with a 0.2 module reserve in the cabinet settings.
            PowerCabinetSettings = new PowerCabinetSettings { CabinetPowerConnection = CabinetPowerConnection.Cable, ModulesMm9Reserve = 0.2 };

            PropertyHelper.SubscribeUpdateProperties(this);
        }

        

        public int Id => ReferenceElement.Id;

        public string Name { get => ReferenceElement.Name; set { } }
        public IElement ReferenceElement { get; }

        public IElectricalPanel ElectricalPanel { get; }


        public IPowerElectrical PowerElectrical => ElectricalPanel.PowerElectrical;

        public IElectricalTransformer ElectricalTransformer { get; set; }

        /// <summary>
        /// The as-cast yields null when the settings hold a different IPowerCabinetMode
        /// implementation.
        /// </summary>
        public IPowerCabinetMode PowerCabinetMode => PowerCabinetSettings.PowerCabinetMode as PowerCabinetMode;

		public IPowerCabinetSettings PowerCabinetSettings { get; set; }

        public string DistributionSystemAsString
        {
            get => _distributionSystemAsString;
	        set
	        {
		        if (value == _distributionSystemAsString) return;
		        _distributionSystemAsString = value;
		        OnPropertyChanged("DistributionSystemAsString");
	        }
        }

        /// <summary>
        /// The panel's own breaker rating wins; without one, the highest child-circuit breaker
        /// rating is used, a child with no breaker counting as 0 and no children giving 0. Example:
        /// children rated 16 and 25 plus one without a breaker give 25.
        /// </summary>
        public double DevicesMaxCurrent => ElectricalPanel.Devices.CircuitBreaker?.RatedCurrent ?? ElectricalPanel.ChildElectricalCircuits.Select(n => n.Devices.CircuitBreaker?.RatedCurrent ?? 0).DefaultIfEmpty(0).Max();
    }
}
