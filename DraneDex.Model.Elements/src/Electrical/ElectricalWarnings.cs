/*
 * Keeps the warnings of one electrical item in a dictionary keyed by warning type, so at most one
 * warning of each type exists. Every add and removal is mirrored into the shared warnings
 * controller when one is present. After each change, Refresh rebuilds the cable, circuit breaker
 * and voltage drop messages by joining the texts of stored warnings whose types fall in the
 * matching static group. It then sets each flag from whether its message exists. Types outside the
 * three groups are stored and passed on but set no flag.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Warnings of one electrical item, at most one per type, passed on to the warnings
    /// controller; the flags and messages group them by cable, breaker and voltage drop.
    /// </summary>
    public class ElectricalWarnings : NotifyPropertyChanged, IElectricalWarnings
    {
        /// <summary>
        /// The order of types in each group sets the order of the texts in its message.
        /// </summary>
        private static readonly WarningType[] CableWarnings = { WarningType.CableIsEmpty, WarningType.CurrentIsMoreThenCableCurrent };
        private static readonly WarningType[] CircuitBreakerWarnings =
        {
            WarningType.CircuitBreakerIsEmpty, WarningType.CircuitBreakerCurrentIsMoreThenCableCurrent, WarningType.CircuitBreakerWrongCurve,
            WarningType.CurrentIsMoreThenCircuitBreakerCurrent, WarningType.CurrentShortIsMoreThenCircuitBreakerBreakingCapacity
        };
        private static readonly WarningType[] VoltageDropWarnings = { WarningType.VoltageDropIsHigh };

        private bool _isWarningCable;
        private bool _isWarningCircuitBreaker;
        private bool _isWarningVoltageDrop;

        public ElectricalWarnings(IElectrical electrical)
        {
            ReferenceElectrical = electrical;
            Warnings = new Dictionary<WarningType, IWarning>();
        }

        public int Id => ReferenceElectrical.Id;

        public string Name { get => ReferenceElectrical.Name; set { } }

        public IElement ReferenceElement => ReferenceElectrical;

        public IElectrical ReferenceElectrical { get; }

        /// <summary>
        /// May be null. Every call on it uses ?., so the local dictionary and the flags still
        /// update without a controller.
        /// </summary>
        public IWarningsController WarningsController => ElementsController.SytaDorController?.InstanceWarningsController;

        public bool IsWarningCable
        {
            get => _isWarningCable;
            set
            {
                if (value == _isWarningCable) return;
                _isWarningCable = value;
                OnPropertyChanged(nameof(IsWarningCable));
            }
        }

        public bool IsWarningCircuitBreaker
        {
            get => _isWarningCircuitBreaker;
            set
            {
                if (value == _isWarningCircuitBreaker) return;
                _isWarningCircuitBreaker = value;
                OnPropertyChanged(nameof(IsWarningCircuitBreaker));
            }
        }

        public bool IsWarningVoltageDrop
        {
            get => _isWarningVoltageDrop;
            set
            {
                if (value == _isWarningVoltageDrop) return;
                _isWarningVoltageDrop = value;
                OnPropertyChanged(nameof(IsWarningVoltageDrop));
            }
        }

        public string CableWarningMessage { get; set; }

        public string CircuitBreakerWarningMessage { get; set; }

        public string VoltageDropWarningMessage { get; set; }

        public Dictionary<WarningType, IWarning> Warnings { get; }

        public void AddWarning(IWarning warning)
        {
            // A warning of the same type replaces the old one; the controller is told to remove
            // the old one before the new one is added to it.
            if (Warnings.TryGetValue(warning.WarningType, out var oldWarning))
                WarningsController?.RemoveWarning(ReferenceElectrical, oldWarning.WarningType);

            Warnings[warning.WarningType] = warning;
            WarningsController?.AddWarning(warning);
            Refresh();
        }

        public void RemoveWarning(WarningType warningType)
        {
            // Nothing happens, not even a refresh, when no warning of this type is stored.
            if (!Warnings.Remove(warningType))
                return;

            WarningsController?.RemoveWarning(ReferenceElectrical, warningType);
            Refresh();
        }

        private void Refresh()
        {
            // Messages are written before the flags because the message properties raise no
            // notification, so a listener reacting to a flag change already reads the new text.
            CableWarningMessage = GetMessage(CableWarnings);
            CircuitBreakerWarningMessage = GetMessage(CircuitBreakerWarnings);
            VoltageDropWarningMessage = GetMessage(VoltageDropWarnings);
            IsWarningCable = CableWarningMessage != null;
            IsWarningCircuitBreaker = CircuitBreakerWarningMessage != null;
            IsWarningVoltageDrop = VoltageDropWarningMessage != null;
        }

        private string GetMessage(IEnumerable<WarningType> warningTypes)
        {
            var texts = warningTypes.Where(Warnings.ContainsKey).Select(n => Warnings[n].WarningText).ToList();
            // Example: with CableIsEmpty and CurrentIsMoreThenCableCurrent both stored, the cable
            // message is their two texts separated by a newline. With neither stored it is null,
            // which clears IsWarningCable.
            return texts.Any() ? string.Join("\n", texts) : null;
        }
    }
}
