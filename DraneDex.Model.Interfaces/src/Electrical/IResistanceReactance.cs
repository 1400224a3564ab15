/*
 * Stores internal and total resistance and reactance values for one IPowerElectrical as eight
 * settable doubles.
 */
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IResistanceReactance : IReferenceElement, IElement, INotifyPropertyChanged
    {
        IPowerElectrical PowerElectrical { get; }
        double InternalR0 { get; set; }
        double InternalR1 { get; set; }
        double InternalX0 { get; set; }
        double InternalX1 { get; set; }
        /// <summary>
        /// Total* and Internal* are set separately; nothing in this contract derives one from the
        /// other.
        /// </summary>
        double TotalR0 { get; set; }
        double TotalR1 { get; set; }
        double TotalX0 { get; set; }
        double TotalX1 { get; set; }
    }
}
