/*
 * Tracks the warnings of one IElectrical. Cable, breaker and voltage-drop warnings each have a
 * flag and a message, and a dictionary holds IWarning objects keyed by WarningType, with add and
 * remove-by-type operations.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IElectricalWarnings : IReferenceElement, IElement, INotifyPropertyChanged
    {
        IWarningsController WarningsController { get; }
        IElectrical ReferenceElectrical { get; }
        bool IsWarningCable { get; set; }
        bool IsWarningCircuitBreaker { get; set; }
        bool IsWarningVoltageDrop { get; set; }
        string CableWarningMessage { get; set; }
        string CircuitBreakerWarningMessage { get; set; }
        string VoltageDropWarningMessage { get; set; }
        /// <summary>
        /// Being keyed by WarningType, the dictionary holds at most one warning per type, which is
        /// why RemoveWarning needs only the type.
        /// </summary>
        Dictionary<WarningType, IWarning> Warnings { get; }
        void AddWarning(IWarning warning);
        void RemoveWarning(WarningType warningType);
    }
}
