/*
 * Turns the user's current context into element ids stored in SytaDorController.SelectedElementsIds.
 * SetSelectedElements checks the active view. A schedule gives its own id, and a sheet gives the
 * schedule id held in its Id_Owner parameter. Any other view uses the picked elements, and there
 * panels found inside selected assemblies take priority over the raw selection.
 */
#region Using

using System.Collections.Generic;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using RevitAPIVersions.Resolver;

using RvtDb = Autodesk.Revit.DB;
using RvtUi = Autodesk.Revit.UI;

#endregion

namespace DraneDex.AddIn.Heplers
{
    public class DocumentHelper
    {
        #region Methods

        /// <summary>
        /// Both accessors read ActiveUIDocument, so a document must be open and active when the
        /// command runs.
        /// </summary>
        public static RvtDb.Document GetDocument(RvtUi.ExternalCommandData commandData)
        {
            return commandData.Application.ActiveUIDocument.Document;
        }

        public static RvtUi.UIDocument GetUIDocument(RvtUi.ExternalCommandData commandData)
        {
            return commandData.Application.ActiveUIDocument;
        }

                
        /// <summary>
        /// The schedule and sheet branches append one id to the existing list and return early;
        /// only the fallback replaces the whole list.
        /// </summary>
        public static void SetSelectedElements(RvtUi.UIDocument uiDocument)
        {
            var view = uiDocument.Document.ActiveView;
            if (view is RvtDb.ViewSchedule viewSchedule)
            {
                SetViewScheduleAsSelectedInTable(viewSchedule);
                return;
            }
            if (view is RvtDb.ViewSheet viewSheet)
            {
                SetOwnerOfViewSheetAsSelectedInTable(viewSheet);
                return;
            }
            SetPickedElements(uiDocument);
        }
       

        private static void SetViewScheduleAsSelectedInTable(RvtDb.ViewSchedule viewSchedule)
        {
            SytaDorController.SelectedElementsIds.Add(viewSchedule.Id.IntegerValue);
        }

        private static void SetOwnerOfViewSheetAsSelectedInTable(RvtDb.ViewSheet viewSheet)
        {
            var ownerValue = viewSheet.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString();

            try
            {
                // A missing parameter gives a null value and non-numeric text fails TryParse, so
                // both add nothing; an owner value of "4512" is added only if that id resolves to
                // a ViewSchedule.
                if (int.TryParse(ownerValue, out var ownerId))
                {
                    var viewSchedule = DocumentController.GetElementAs<RvtDb.ViewSchedule>(ownerId);

                    if (viewSchedule != null)
                    {
                        SytaDorController.SelectedElementsIds.Add(ownerId);
                    }
                }
            }
            catch (System.InvalidCastException)
            {
                // A cast failure in the lookup is logged with the raw owner value and leaves the
                // selection unchanged.
                Logger.Warn($"[{ownerValue}] {"is not a ElementId of ViewSchedule"}");
            }
        }

        private static void SetPickedElements(RvtUi.UIDocument uiDocument)
        {
            var document = uiDocument.Document;
            var uiSelection = uiDocument.Selection;

            var electricalPanelIds = GetElectricalPanelsFromAssemblies(document,uiSelection);
            // Assembly panels win when at least one is found; otherwise every picked element id is
            // used.
            SytaDorController.SelectedElementsIds = electricalPanelIds.Any()?
                electricalPanelIds :
                uiSelection.GetElementIds().Select(n => n.IntegerValue).ToList();
        }

        private static List<int> GetElectricalPanelsFromAssemblies(RvtDb.Document document, RvtUi.Selection.Selection selection)
        {
            // Keeps members of selected assemblies that are electrical equipment and are the base
            // equipment of at least one of their systems, and a null system list counts as false.
            // An assembly holding a panel that feeds circuits and a panel only fed by one yields
            // just the first panel's id.
            var ids =
                from element in selection
                    .GetElementIds()
                    .Select(document.GetElement)
                where element is RvtDb.AssemblyInstance
                let ins = element as RvtDb.AssemblyInstance
                from elementAssemblies in ins?.GetMemberIds()
                let familyInstance = document.GetElement(elementAssemblies) as RvtDb.FamilyInstance
                where familyInstance?.MEPModel is RvtDb.Electrical.ElectricalEquipment
                    && RevitVersionResolver.GetElectricalSystems(familyInstance)?.Any(system =>
                        system.BaseEquipment != null && system.BaseEquipment.Id == familyInstance.Id) == true
                select familyInstance.Id.IntegerValue;

            return ids.ToList();
        }

        #endregion
    }
}
