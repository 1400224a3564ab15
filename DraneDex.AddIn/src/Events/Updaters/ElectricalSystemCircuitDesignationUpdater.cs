/*
 * Copies each family instance's host offset into the shared Offset parameter when instances are
 * added or modified. Execute gathers the added and modified ids and keeps those that resolve to
 * family instances. It proceeds only if the first one has the Offset parameter, and
 * SetOffsetReport then writes the value for each instance. Any exception is logged rather than
 * passed back to the host.
 */
using System;
using Guid = System.Guid;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.ServicePrograms.Logger;

using RvtDb = Autodesk.Revit.DB;

using System.Linq;

namespace DraneDex.AddIn.Events.Updaters
{
    internal class ElectricalSystemCircuitDesignationUpdater : RvtDb.IUpdater
    {
        #region Fields

        private readonly RvtDb.UpdaterId _updaterId;

        #endregion

        internal ElectricalSystemCircuitDesignationUpdater(RvtDb.AddInId id)
        {
            // The fixed GUID, combined with the add-in id, identifies this updater to the
            // registry, and a different GUID makes it a different updater.
            _updaterId = new RvtDb.UpdaterId(id, new Guid("AA64358C-B889-40CA-BEA4-438C88C23E91"));
        }

        #region Methods

        public void Execute(RvtDb.UpdaterData data)
        {
            try
            {
                var document = data.GetDocument();

                var addedId = data.GetAddedElementIds();
                var changedIds = data.GetModifiedElementIds();

                // Ids that do not resolve give null elements, which OfType drops.
                var ids = addedId.Concat(changedIds)
                    .Select(document.GetElement)
                    .ToList();

                var familyInstances = ids.OfType<RvtDb.FamilyInstance>()
                    .ToList();

                var familyInstance = familyInstances.FirstOrDefault();

                // Only the first instance is checked: if it lacks Offset nothing is written, even
                // when later instances have the parameter.
                if (familyInstance?.get_Parameter(SytaDorSharedParameters.Offset.Guid) == null)
                {
                    return;
                }

                familyInstances.ForEach(SetOffsetReport);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private static void SetOffsetReport(RvtDb.FamilyInstance familyInstance)
        {
            //Если компонент хостится через выборку то пропускаем
            if (familyInstance.SuperComponent != null)
            {
                return;
            }

            // The offset is copied as a raw double in internal units with no conversion, so a host
            // offset of 0.5 is written as 0.5.
            var hostOffsetParameter = familyInstance.get_Parameter(RvtDb.BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM);

            var outParameter = familyInstance.get_Parameter(SytaDorSharedParameters.Offset.Guid);
            if (hostOffsetParameter == null || outParameter == null)
            {
                return;
            }

            var hostOffset = hostOffsetParameter.AsDouble();
            outParameter.Set(hostOffset);
        }

        public string GetAdditionalInformation()
        {
            return string.Empty;
        }

        public RvtDb.ChangePriority GetChangePriority()
        {
            // MEPSystems priority places this updater in the host's MEP systems stage when
            // updaters are ordered.
            return RvtDb.ChangePriority.MEPSystems;
        }

        public RvtDb.UpdaterId GetUpdaterId()
        {
            return _updaterId;
        }

        public string GetUpdaterName()
        {
            return GetType().Name;
        }

        #endregion
    }
}
