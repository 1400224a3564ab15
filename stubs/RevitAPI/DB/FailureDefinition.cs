// Stand-in for Revit's API: FailureDefinition, the registry of failure definitions.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FailureDefinition
    {
        internal static readonly Dictionary<FailureDefinitionId, FailureDefinition> Registry = new Dictionary<FailureDefinitionId, FailureDefinition>();

        private FailureDefinition(FailureDefinitionId id, FailureSeverity severity, string messageString)
        {
            Id = id;
            Severity = severity;
            MessageString = messageString;
        }

        public FailureDefinitionId Id { get; }

        public FailureSeverity Severity { get; }

        public string MessageString { get; }

        /// <summary>
        /// A repeated id silently replaces the earlier definition here, where Revit refuses an id
        /// that is already registered.
        /// </summary>
        public static FailureDefinition CreateFailureDefinition(FailureDefinitionId id, FailureSeverity severity, string messageString) =>
            Registry[id] = new FailureDefinition(id, severity, messageString);
    }
}
