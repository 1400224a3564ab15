// Stand-in for Revit's API: UpdaterRegistry, keeping the updaters and the triggers registered on it.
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

        // Stand-in only: the triggers of one updater, as Revit keeps them.
        public static IList<(ElementFilter Filter, ChangeType Change)> GetTriggers(UpdaterId id) =>
            Triggers.Where(n => n.UpdaterId.Equals(id)).Select(n => (n.Filter, n.Change)).ToList();
    }
}
