// Stand-in for Revit's API: FailureMessage, a posted failure with its failing elements; text and severity come from its registered definition.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FailureMessage
    {
        private ICollection<ElementId> _failingElements = new List<ElementId>();

        public FailureMessage(FailureDefinitionId id)
        {
            FailureDefinition.Registry.TryGetValue(id, out var definition);
            Definition = definition ?? throw new Exceptions.ArgumentException("The failure definition is not registered.");
        }

        private FailureDefinition Definition { get; }

        public FailureSeverity GetSeverity() => Definition.Severity;

        public string GetDescriptionText() => Definition.MessageString;

        public ICollection<ElementId> GetFailingElements() => _failingElements;

        public FailureMessage SetFailingElements(ICollection<ElementId> idsToMark)
        {
            _failingElements = idsToMark;
            return this;
        }
    }
}
