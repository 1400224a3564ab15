// Stand-in for Revit's API: UpdaterRegistry, keeping the updaters and the triggers registered on it; a transaction's
// commit runs those whose triggers match its changes.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static class UpdaterRegistry
    {
        private static readonly Dictionary<UpdaterId, IUpdater> Updaters = new Dictionary<UpdaterId, IUpdater>();
        private static readonly List<(UpdaterId UpdaterId, ElementFilter Filter, ChangeType Change)> Triggers = new List<(UpdaterId, ElementFilter, ChangeType)>();

        public static void RegisterUpdater(IUpdater updater, bool isOptional)
        {
            if (IsUpdaterRegistered(updater.GetUpdaterId()))
                throw new Exceptions.ArgumentException("The updater is already registered.");
            Updaters[updater.GetUpdaterId()] = updater;
        }

        public static bool IsUpdaterRegistered(UpdaterId id) => Updaters.ContainsKey(id);

        public static void UnregisterUpdater(UpdaterId id)
        {
            Updaters.Remove(id);
            Triggers.RemoveAll(n => n.UpdaterId.Equals(id));
        }

        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change)
        {
            if (!IsUpdaterRegistered(id))
                throw new Exceptions.ArgumentException("The updater is not registered.");
            Triggers.Add((id, filter, change));
        }

        // Stand-in only: runs, in the order they were registered, the updaters that a trigger of theirs (filter and change
        // type) matches on an element the open transaction added, changed or deleted, with the ids each trigger matched.
        // The changes the updaters make trigger nothing more.
        internal static void Run(Document document)
        {
            var changes = document.Changes;
            var added = changes.Added.Select(document.GetElement).Where(n => n != null).ToList();
            var modified = changes.Modified.Where(n => document.GetElement(n.Key) != null).Select(n => (Element: document.GetElement(n.Key), Parameters: n.Value)).ToList();
            var deleted = changes.Deleted.Values.ToList();
            changes.Clear();
            foreach (var updater in Updaters.Values.ToList())
            {
                var triggers = GetTriggers(updater.GetUpdaterId());
                var addedIds = added.Where(n => triggers.Any(t => t.Change.Kind == "Addition" && t.Filter.PassesFilter(n))).Select(n => n.Id).ToList();
                var modifiedIds = modified.Where(n => triggers.Any(t => t.Filter.PassesFilter(n.Element) &&
                    (t.Change.Kind == "Any" || t.Change.Kind == "Parameter" && n.Parameters.Any(p => IsParameter(document, p, t.Change.Parameter))))).Select(n => n.Element.Id).ToList();
                var deletedIds = deleted.Where(n => triggers.Any(t => t.Change.Kind == "Deletion" && t.Filter.PassesFilter(n))).Select(n => n.Id).ToList();
                if (addedIds.Count + modifiedIds.Count + deletedIds.Count > 0)
                    updater.Execute(new UpdaterData(document, addedIds, modifiedIds, deletedIds));
            }
            changes.Clear();
        }

        // The parameter a parameter change type names: the same parameter or definition, or the same built-in or shared
        // parameter (by its id, or the GUID of its SharedParameterElement).
        private static bool IsParameter(Document document, Parameter parameter, object changed) =>
            changed is Parameter other
                ? other == parameter || other.Definition == parameter.Definition || other.IsShared && parameter.IsShared && other.GUID == parameter.GUID ||
                  other.Id != ElementId.InvalidElementId && other.Id == parameter.Id
                : changed is ElementId id && (id == parameter.Id || document.GetElement(id) is SharedParameterElement shared && parameter.IsShared && parameter.GUID == shared.GuidValue);

        // Stand-in only: the triggers of one updater, as Revit keeps them.
        public static IList<(ElementFilter Filter, ChangeType Change)> GetTriggers(UpdaterId id) =>
            Triggers.Where(n => n.UpdaterId.Equals(id)).Select(n => (n.Filter, n.Change)).ToList();
    }
}
