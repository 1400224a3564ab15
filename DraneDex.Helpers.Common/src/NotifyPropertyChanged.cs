/*
 * Shared INotifyPropertyChanged base. Derived classes call OnPropertyChanged after a property's
 * value changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DraneDex.Helpers.Common.Annotations;

namespace DraneDex.Helpers.Common
{
    /// <summary>Base class that raises <see cref="PropertyChanged"/> for its derived properties.</summary>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When called from a property setter, the property name is filled in by the compiler.
        /// Helpers such as ElectricalSettings.Set must pass the name explicitly.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Handlers run synchronously on the calling thread; when there are no subscribers,
            // nothing happens.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
