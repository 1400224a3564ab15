/*
 * Holds the model's warnings, keeping one per element id and warning type. A new warning replaces
 * the old one with the same id and type. Each add or remove raises PropertyChanged for the list.
 * AnyWarningsEvent fires only when the list goes from empty to non-empty or back.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Delegates;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Controllers.Warnings
{
    /// <summary>
    /// All warnings of the model in one observable list, at most one per element and type;
    /// AnyWarningsEvent tells when the list turns empty or not empty.
    /// </summary>
    public class WarningsController : NotifyPropertyChanged, IWarningsController
    {
        public event AnyWarningsEvent AnyWarningsEvent;

        public ObservableCollection<IWarning> Warnings { get; } = new ObservableCollection<IWarning>();

        public void AddWarning(IWarning warning)
        {
            var hadWarnings = Warnings.Any();
            // The replaced warning is removed and the new one is appended at the end, so its
            // position in the list changes.
            var oldWarning = Warnings.FirstOrDefault(n => n.Id == warning.Id && n.WarningType == warning.WarningType);
            if (oldWarning != null)
                Warnings.Remove(oldWarning);
            Warnings.Add(warning);
            Notify(hadWarnings);
        }

        public void RemoveWarning(IElement element, WarningType warningType)
        {
            var hadWarnings = Warnings.Any();
            // ToList takes a snapshot first, because removing items while enumerating the
            // collection itself would throw.
            foreach (var warning in Warnings.Where(n => n.Id == element.Id && n.WarningType == warningType).ToList())
                Warnings.Remove(warning);
            Notify(hadWarnings);
        }

        private void Notify(bool hadWarnings)
        {
            OnPropertyChanged(nameof(Warnings));
            // Example: the first warning added fires the event, a second one does not, and
            // removing the last one fires it again.
            if (hadWarnings != Warnings.Any())
                AnyWarningsEvent?.Invoke(this, new AnyWarningsEventArgs());
        }

        public void Dispose()
        {
            Warnings.Clear();
            // Clear above does not go through Notify, so subscribers get no final event before
            // they are dropped.
            AnyWarningsEvent = null;
        }
    }
}
