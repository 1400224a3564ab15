/*
 * Disposable, change-notifying contract that keeps an observable list of warnings. A warning is
 * added as an object but removed by the pair of element and WarningType, and AnyWarningsEvent is
 * exposed for listeners.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using DraneDex.Model.Interfaces.Delegates;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IWarningsController : INotifyPropertyChanged, IDisposable
    {
        event AnyWarningsEvent AnyWarningsEvent;

        /// <summary>
        /// ObservableCollection raises CollectionChanged on every add and remove, so lists bound to
        /// it update.
        /// </summary>
        ObservableCollection<DraneDex.Model.Interfaces.Common.IWarning> Warnings { get; }
        void AddWarning(DraneDex.Model.Interfaces.Common.IWarning warning);
        void RemoveWarning(DraneDex.Model.Interfaces.Common.IElement element, DraneDex.Model.Interfaces.Enums.WarningType warningType);
    }
}
