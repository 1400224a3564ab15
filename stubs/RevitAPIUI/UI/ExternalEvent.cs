// Stand-in for Revit's API: ExternalEvent; a raised event waits until the host runs the pending ones (Revit does so when idle).
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public class ExternalEvent
    {
        private static readonly List<ExternalEvent> Raised = new List<ExternalEvent>();
        private readonly IExternalEventHandler _handler;

        private ExternalEvent(IExternalEventHandler handler)
        {
            _handler = handler;
        }

        public bool IsPending => Raised.Contains(this);

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            if (IsPending) return ExternalEventRequest.Pending;
            Raised.Add(this);
            return ExternalEventRequest.Accepted;
        }

        // Stand-in only: what Revit does when idle, running each raised event's handler once.
        public static void ExecutePending(UIApplication application)
        {
            var raised = Raised.ToArray();
            Raised.Clear();
            foreach (var externalEvent in raised) externalEvent._handler.Execute(application);
        }
    }
}
