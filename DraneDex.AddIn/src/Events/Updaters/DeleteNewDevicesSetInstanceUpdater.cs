/*
 * Removes newly added device-set family instances that already carry an owner id, such as copied
 * sets. Execute does nothing while DeleteLock.Locked is set or in family documents. Otherwise it
 * checks each added element, which must be a valid family instance whose type has the
 * DeviceInstancesSet function code and whose Id_Owner parameter has a value.
 */
using Autodesk.Revit.DB;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Resources.Common.Revit;
using System;
using System.Linq;
using Guid = System.Guid;
using ArgumentException = System.ArgumentException;

namespace DraneDex.AddIn.Events.Updaters
{
    /// <summary>
    /// Обработчик событий, удаляющий добавленные комплекты устройств с заданным владельцем
    /// </summary>
    internal class DeleteNewDevicesSetInstanceUpdater : IUpdater
    {
        #region Fields

        private readonly UpdaterId _updaterId;

        #endregion

        internal DeleteNewDevicesSetInstanceUpdater(AddInId id)
        {
            _updaterId = new UpdaterId(id, new Guid("7B47A2E6-3813-40DC-B3F3-F77DE617F032"));
        }

        #region Methods

        public void Execute(UpdaterData data)
        {
            try
            {
                // DeleteLock is a shared static switch, and while it is set every added set is
                // kept.
                if (DeleteLock.Locked)
                {
                    return;
                }

                var document = data.GetDocument();

                if (document.IsFamilyDocument)
                {
                    return;
                }

                var ids = data.GetAddedElementIds();
                // Each added id is looked up once; null results are handled in
                // DeleteDevicesSetFamilyInstance.
                var added = ids.Select(document.GetElement).ToList();

                added.ForEach(DeleteDevicesSetFamilyInstance);
            }
            catch (Exception e)
            {
                ServicePrograms.Logger.Logger.Error(e);
            }
        }
        
        private static void DeleteDevicesSetFamilyInstance(Element element)
        {
            try
            {
                // Null or no-longer-valid elements are skipped.
                if (element == null || !element.IsValidObject)
                {
                    return;
                }

                if (!(element is FamilyInstance familyInstance))
                {
                    return;
                }

                // The function code is read from the type and Id_Owner from the instance, and both
                // must match. A set whose type has the DeviceInstancesSet code but whose Id_Owner
                // is empty stays, and the same set with an owner filled in is deleted.
                var functionCode =
                    familyInstance.Symbol.get_Parameter(SytaDorSharedParameters.Code_Function.Guid)?.AsString();
                var idOwnerParameter = element.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid);
                if (idOwnerParameter?.HasValue == true && functionCode == CodeFunction.DeviceInstancesSet)
                {
                    element.Document.Delete(element.Id);
                }
            }
            catch (ArgumentException ex)
            {
                // Only an ArgumentException whose message contains this text is downgraded to a
                // warning. Any other is rethrown to Execute and logged there, which stops the
                // remaining added elements from being checked.
                if (ex.Message.Contains("ElementId cannot be deleted."))
                {
                    ServicePrograms.Logger.Logger.Warn(ex.Message);
                }
                else
                {
                    throw;
                }
            }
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
