/*
 * The power side of one IElectricalPanel: its cabinet mode and settings, the distribution system
 * as text, a transformer, and a read-only DevicesMaxCurrent.
 */
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IPowerElectricalPanel : IReferenceElement, IElement, INotifyPropertyChanged
    {
        IElectricalPanel ElectricalPanel { get; }
        IPowerElectrical PowerElectrical { get; }
        /// <summary>
        /// Getter-only, while PowerCabinetSettings can be replaced; ICabinetSettings has its own
        /// PowerCabinetMode as well.
        /// </summary>
        IPowerCabinetMode PowerCabinetMode { get; }
        IPowerCabinetSettings PowerCabinetSettings { get; set; }
        string DistributionSystemAsString
        {
            get; set;
        }
        double DevicesMaxCurrent { get; }
        IElectricalTransformer ElectricalTransformer { get; set; }
    }
}
