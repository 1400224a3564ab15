/*
 * Deletes the device sets hosted in an electrical circuit when that circuit is deleted. Execute
 * receives the deleted ids. For each id it asks HostDevicesController for the device instance sets
 * tied to it and deletes them, and any error is logged.
 */
using Autodesk.Revit.DB;
using DraneDex.RevitManagers.ElementHosting.Devices;
using System;
using System.Linq;
using Guid = System.Guid;

namespace DraneDex.AddIn.Events.Updaters
{
    internal class ElectricalSystemDeleteUpdater : IUpdater
    {
        #region Fields

        private readonly UpdaterId _updaterId;

        #endregion

        internal ElectricalSystemDeleteUpdater(AddInId id)
        {
            _updaterId = new UpdaterId(id, new Guid("93E2F2FF-1499-400C-A34F-541C7B1AE03C"));
        }

        #region Methods

        public void Execute(UpdaterData data)
        {
            try
            {
                var document = data.GetDocument();

                var deletedIds = data.GetDeletedElementIds();

                // Only deleted ids arrive, because the registration triggers on deletion alone.
                var ids = deletedIds.ToList();

                ids.ForEach(n => DeleteDeviceInstancesSet(document, n));
            }
            catch (Exception e)
            {
                ServicePrograms.Logger.Logger.Error(e);
            }
        }

        private static void DeleteDeviceInstancesSet(Document document, ElementId elementId)
        {
            //Если удалена ЭС, то удаляем и комплект устройств которр хостились в ней
            var familyInstances = HostDevicesController.GetDeviceInstancesSets(document, elementId.IntegerValue);

            // The circuit is already gone from the document, so the lookup works from its integer
            // id; all matching sets are removed in a single Delete call.
            document.Delete(familyInstances.Select(n=>n.Id).ToList());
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

        #endregion
    }
}
