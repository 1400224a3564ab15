using System;
using System.Collections.Concurrent;
using Autodesk.Revit.UI;

namespace DraneDex.Helpers.Revit.Async
{
    /// <summary>
    /// Runs the actions queued by RevitTask when Revit raises its external event.
    /// </summary>
    internal class RevitTaskEventHandler : IExternalEventHandler
    {
        private readonly ConcurrentQueue<Action> _actions = new ConcurrentQueue<Action>();

        public void Enqueue(Action action) => _actions.Enqueue(action);

        public void Execute(UIApplication app)
        {
            while (_actions.TryDequeue(out var action))
                action();
        }

        public string GetName() => nameof(RevitTask);
    }
}
