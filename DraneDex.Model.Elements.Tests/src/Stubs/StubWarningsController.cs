/*
 * Stands in for the warnings controller so elements can report warnings without side effects;
 * nothing is recorded and no event is ever raised.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Delegates;
using DraneDex.Model.Interfaces.Enums;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DraneDex.Model.Elements.Tests.Stubs
{
    public class StubWarningsController : IWarningsController
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        public event AnyWarningsEvent? AnyWarningsEvent;

        /// <summary>
        /// Has no initializer or setter, so it is always null here.
        /// </summary>
        public ObservableCollection<IWarning> Warnings { get; }

        public void AddWarning(IWarning warning) { }
        public void RemoveWarning(IElement element, WarningType warningType) { }

        public void Dispose() { }
    }
}
