/*
 * Finds or creates the panel schedule view for an electrical panel element and manages its slots.
 * GetPanelScheduleView looks up the panel by integer id and returns an existing schedule view
 * bound to it. When there is none and the element is a FamilyInstance, it creates one inside a
 * DocumentController transaction. The template for it must match the family's panel configuration:
 * a prefixed template is preferred, and otherwise a new prefixed template is created.
 * CheckSlotsNumber grows the view's template to a required slot count, and GetFreeCellIndexes
 * scans slots from 1 upward for the first cell without a circuit.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit;

namespace DraneDex.RevitManagers.Views
{
    public class PanelViewController
    {
        /// <summary>
        /// Shared by the template lookup (StartsWith) and the template naming, so a template
        /// created here is found by later lookups for the same panel configuration.
        /// </summary>
        private const string SytaDorTemplatePrefix = "SYTADOR_Service_";

        /// <summary>
        /// pano için şema görünümü geri döndürür. Eğer şema bulunamazsa pano için şema oluşturulur
        /// </summary>
        /// <param name="panelId">pano elementinin id'si</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public static PanelScheduleView GetPanelScheduleView(int panelId)
        {
            var panelElementId = new ElementId(panelId);
            var panelElement = DocumentController.GetElement(panelElementId);
            // A missing element and a stale element both throw ArgumentException; a null result
            // from this method comes only from the creation path, for elements that are not family
            // instances.
            if (panelElement == null) throw new ArgumentException($"{nameof(Element)} [{panelElementId}] does not exist.");
            if (!panelElement.IsValidObject) throw new ArgumentException($"{nameof(panelElement)} is not valid.");

            var panelViews = DocumentElementCollector.GetElementsOfClass<PanelScheduleView>();
            // Views are matched by ElementId equality with the requested panel, and the first
            // match wins, so with several views of one panel the collector order decides which is
            // returned.
            var panelView = panelViews.FirstOrDefault(n => n.GetPanel() == panelElementId);

            return panelView ?? CreatePanelScheduleBySytaDorTemplate(panelElement);
        }

        /// <summary>
        /// Sadece SYTADOR_ ile başlayan şablonlar dikkate alınır.
        /// </summary>
        /// <param name="panelElement">pano elementi</param>
        private static PanelScheduleView CreatePanelScheduleBySytaDorTemplate(Element panelElement)
        {
            // Any element that is not a family instance yields null, and no transaction is opened.
            if (!(panelElement is FamilyInstance panelFamilyInstance)) return null;

            // Captured by the lambda so that the view created inside the transaction can be
            // returned afterwards; it stays null if the action never assigns it.
            PanelScheduleView panelScheduleView = null;
            DocumentController.ExecuteTransaction(
                () =>
                {
                    // The lookup runs inside the same transaction because it may create a new
                    // template, which modifies the document.
                    var template = GetSytaDorPanelScheduleTemplate(panelFamilyInstance);
                    panelScheduleView = PanelScheduleView.CreateInstanceView(DocumentController.Document, template.Id, panelFamilyInstance.Id);
                }, TransactionNames.CreateElement);
            return panelScheduleView;
        }

        /// <param name="panelFamilyInstance">Pano elementi</param>
        private static PanelScheduleTemplate GetSytaDorPanelScheduleTemplate(FamilyInstance panelFamilyInstance)
        {
            var family = panelFamilyInstance.Symbol.Family;

            // The family's PANEL_CONFIGURATION integer is cast to the PanelConfiguration enum and
            // used as the filter key, so only templates with the same configuration are
            // candidates.
            var panelConfiguration = (PanelConfiguration)family.get_Parameter(BuiltInParameter.PANEL_CONFIGURATION).AsInteger();
            var panelScheduleTemplates = DocumentElementCollector.GetElementsOfClass<PanelScheduleTemplate>()
                .Where<PanelScheduleTemplate>(n => n.GetTableData().PanelConfiguration == panelConfiguration)
                .ToList();

            var sytaDorTemplate = panelScheduleTemplates.FirstOrDefault(n => n.Name.StartsWith(SytaDorTemplatePrefix));
            if (sytaDorTemplate != null) return sytaDorTemplate;

            // If no prefixed template exists, the schedule type is copied from the first template
            // of this configuration. Only when no template matches at all is it derived from the
            // family's part type. Example: a SwitchBoard family with no templates gets a new
            // Switchboard template named with the prefix.
            var sameTypePanelScheduleTemplate = panelScheduleTemplates.FirstOrDefault();
            var panelScheduleType = sameTypePanelScheduleTemplate?.GetPanelScheduleType() ?? GetPanelScheduleType((PartType)family.get_Parameter(BuiltInParameter.FAMILY_CONTENT_PART_TYPE).AsInteger());
            var templateName = GetTemplateName(panelScheduleType);
            // The new template carries the prefix, so the next call with this configuration reuses
            // it instead of creating another.
            var panelScheduleTemplate = PanelScheduleTemplate.Create(DocumentController.Document, panelScheduleType, panelConfiguration, templateName);

            return panelScheduleTemplate;
        }

        /// <summary>
        /// Used only when no template of the panel's configuration exists. Any part type without a
        /// case throws ArgumentOutOfRangeException with that exception's default message.
        /// </summary>
        private static PanelScheduleType GetPanelScheduleType(PartType panelPartType)
        {
            switch (panelPartType)
            {
                case PartType.SwitchBoard:
                    return PanelScheduleType.Switchboard;

                case PartType.PanelBoard:
                    return PanelScheduleType.Branch;

                case PartType.OtherPanel:
                    return PanelScheduleType.Data;

                default:
                    throw new ArgumentOutOfRangeException(nameof(panelPartType), panelPartType, new ArgumentOutOfRangeException().Message);
            }
        }

        /// <summary>
        /// Builds names such as "SYTADOR_Service_Branch"; unknown schedule types throw.
        /// </summary>
        private static string GetTemplateName(PanelScheduleType panelScheduleType)
        {
            switch (panelScheduleType)
            {
                case PanelScheduleType.Branch:
                    return SytaDorTemplatePrefix + nameof(PanelScheduleType.Branch);

                case PanelScheduleType.Switchboard:
                    return SytaDorTemplatePrefix + nameof(PanelScheduleType.Switchboard);

                case PanelScheduleType.Data:
                    return SytaDorTemplatePrefix + nameof(PanelScheduleType.Data);

                default:
                    throw new ArgumentOutOfRangeException(nameof(panelScheduleType), panelScheduleType, new ArgumentOutOfRangeException().Message);
            }
        }

        /// <summary>
        /// panel şeması için en az gereken slot sayısına göre eksik kolon yarat
        /// </summary>
        /// <param name="panelScheduleView"></param>
        /// <param name="requiredSlotNumber"> şemada olması gereken slot sayısı</param>
        public static void CheckSlotsNumber(PanelScheduleView panelScheduleView, int requiredSlotNumber)
        {
            // The view's template id is resolved through DocumentController; an element of any
            // other type throws InvalidCastException.
            var element = DocumentController.GetElement(panelScheduleView.GetTemplate());
            if (!(element is PanelScheduleTemplate template)) throw new InvalidCastException($"{nameof(template)} is not a {nameof(PanelScheduleTemplate)}");
            var tableData = template.GetTableData();
            // Slots only grow. Example: a template with 30 slots and a required 42 is updated to
            // 42, while a required 24 leaves it at 30 and runs no transaction.
            if (tableData.NumberOfSlots < requiredSlotNumber)
                DocumentController.ExecuteTransaction(() =>
                {
                    // The circuit table is rebuilt with the template's current phase load type and
                    // the new slot count. The edited data takes effect only once written back with
                    // SetTableData, and the view is then regenerated from the template.
                    tableData.UpdateCircuitTableForTemplate(tableData.PhaseLoadType, requiredSlotNumber, false);
                    template.SetTableData(tableData);
                    panelScheduleView.GenerateInstanceFromTemplate(template.Id);
                }, "Add Slots");
        }

        /// <param name="panelScheduleView"></param>
        /// <returns></returns>
        public static (int slotNumber, int cellNumber, int cellRow) GetFreeCellIndexes(PanelScheduleView panelScheduleView)
        {
            // Only the first cell number and row reported for each slot are checked. The result is
            // (slot, cell column, row) for the first slot that has a usable cell and no circuit;
            // if no slot qualifies, ArgumentException is thrown.
            var tableData = panelScheduleView.GetTableData();

            var slotCount = tableData.NumberOfSlots;
            for (var slotNumber = 1; slotNumber <= slotCount; slotNumber++)
            {
                panelScheduleView.GetCellsBySlotNumber(slotNumber, out var cellNumbers, out var cellRows);
                var cellNumber = cellNumbers.FirstOrDefault();
                var cellRow = cellRows.FirstOrDefault();
                var electricalSystem = panelScheduleView.GetCircuitByCell(cellNumber, cellRow);
                // A zero cell number or row, which FirstOrDefault returns for an empty list, means
                // the slot has no usable cell, so it is skipped.
                if (cellNumber == 0 || cellRow == 0) continue;
                if (electricalSystem == null) return (slotNumber, cellNumber, cellRow);
            }

            throw new ArgumentException("There is no empty slot");
        }
    }
}
