/*
 * Mirrors each top-level family instance's free-host offset into the shared Offset parameter
 * whenever the instance is added or modified. Execute gathers the ids of added and modified
 * elements, keeps only family instances and hands each one to SetOffsetReport. One try block
 * covers the whole batch, so an exception on one instance skips the ones after it and is only
 * logged.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.Events.Updaters
{
    internal class FamilyInstanceOffsetUpdater : IUpdater
    {
        private readonly UpdaterId _updaterId;

        internal FamilyInstanceOffsetUpdater(AddInId id)
        {
            // The GUID is fixed, so the registry sees the same updater id in every session and can
            // tell whether it is already registered.
            _updaterId = new UpdaterId(id, new Guid("9501E81E-20CB-4DCB-80D2-E33041D610AF"));
        }

        public void Execute(UpdaterData data)
        {
            try
            {
                Document doc = data.GetDocument();
                // Added and modified ids are treated alike, so a new instance gets its value in
                // the same transaction that creates it.
                var elementsIds = data.GetAddedElementIds().Concat(data.GetModifiedElementIds());
                var familyInstances = elementsIds.Select(doc.GetElement).OfType<FamilyInstance>().ToList();
                familyInstances.ForEach(SetOffsetReport);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private static void SetOffsetReport(FamilyInstance familyInstance)
        {
            // Nested instances, which have a SuperComponent, are left alone, so only the outermost
            // family is written.
            if (familyInstance.SuperComponent != null)
                return;

            // An instance without the built-in offset parameter, such as a level-hosted one, is
            // skipped, and so is one without the shared Offset parameter.
            var offset = familyInstance.get_Parameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM)?.AsDouble();
            if (offset.HasValue)
                familyInstance.get_Parameter(SytaDorSharedParameters.Offset.Guid)?.Set(offset.Value);
        }

        public string GetAdditionalInformation()
        {
            return string.Empty;
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.MEPSystems;
        }

        public UpdaterId GetUpdaterId()
        {
            return _updaterId;
        }

        public string GetUpdaterName()
        {
            return GetType().Name;
        }
    }
}
