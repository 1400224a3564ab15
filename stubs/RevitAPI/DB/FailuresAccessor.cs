// Stand-in for Revit's API: FailuresAccessor over the failures a transaction posted, handed to its preprocessor at commit.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FailuresAccessor
    {
        private readonly Document _document;
        private readonly int _first;

        internal FailuresAccessor(Document document, int first)
        {
            _document = document;
            _first = first;
        }

        public IList<FailureMessage> GetFailureMessages() => _document.PostedFailures.Skip(_first).ToList();

        public void DeleteWarning(FailureMessage failure) => _document.PostedFailures.Remove(failure);

        public void DeleteAllWarnings()
        {
            foreach (var failure in GetFailureMessages().Where(n => n.GetSeverity() == FailureSeverity.Warning))
                DeleteWarning(failure);
        }
    }
}
