/*
 * Builds the project's list of schedule views and creates three preset schedules inside
 * transactions. The constructor turns every schedule view collected from the current document into
 * a Schedule object. It then scans sheets whose owner parameter points back to a schedule and
 * records those sheet ids on that schedule. Each Create method builds a ViewSchedule through
 * ViewScheduleHelper, sets its columns, filters and sorting, and passes the new view to
 * CreateSchedule, which appends it to the same Schedules list the constructor filled. All members
 * read the document through DocumentController, so a document must be open before construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;
using RevitAPIVersions.Resolver;

namespace DraneDex.RevitManagers.Schedules
{
    public class ScheduleController : IScheduleController
    {
        /// <summary>
        /// Resolved on each access, so members act on whatever document DocumentController holds at
        /// the time of the call.
        /// </summary>
        private static Document Document => DocumentController.Document;

        public ScheduleController()
        {
            var revitViewSchedules = ElementCollector.GetViewSchedules(Document, false);
            var viewSchedules = revitViewSchedules.Select(n => new Schedule(n.Id.IntegerValue, n.Name)).ToList();

            // Runs before the cast to ISchedule because SheetInstanceIds is filled on the concrete
            // Schedule objects.
            CheckIsReportCreated(viewSchedules);

            Schedules = viewSchedules.Select(n => (ISchedule)n).ToList();
        }

        private static void CheckIsReportCreated(IReadOnlyCollection<Schedule> schedules)
        {
            var viewSheets = ElementCollector.GetViewSheets(Document);
            // Keys are sheet ids and values are the owner parameter text, or null when a sheet
            // lacks the parameter.
            var viewSheetsParams = viewSheets.ToDictionary(n => n.Id.IntegerValue,
                n => n.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString());

            foreach (var viewSheetsParam in viewSheetsParams)
            {
                // Null, empty or non-numeric owner values are skipped.
                if (!int.TryParse(viewSheetsParam.Value, out var idOwner))
                {
                    continue;
                }

                var elementId = new ElementId(idOwner);
                // The owner id must resolve to a schedule view; ids that point at other elements
                // or at nothing are ignored.
                if (!(Document.GetElement(elementId) is ViewSchedule)) continue;

                // Example: sheet 501 with owner text "1234", where element 1234 is a collected
                // schedule, adds 501 to that schedule's SheetInstanceIds; a schedule left out of
                // the list gets nothing.
                var schedule = schedules.FirstOrDefault(n => n.Id == idOwner);
                schedule?.SheetInstanceIds.Add(viewSheetsParam.Key);
            }
        }

        /// <summary>
        /// Filled by the constructor and appended to by CreateSchedule; it is not refreshed when
        /// views change elsewhere.
        /// </summary>
        public List<ISchedule> Schedules { get; }

        public ISchedule CreateDefaultSpecificationSchedule()
        {
            // Assigned inside the transaction action, so it stays null unless that action reaches
            // CreateSchedule.
            ISchedule schedule = null;
            DocumentController.ExecuteTransaction(() =>
            {
                // An invalid category id makes Revit create a multi-category schedule.
                var viewSchedule = ViewSchedule.CreateSchedule(Document, new ElementId(BuiltInCategory.INVALID));
                var sharedParameters = ElementCollector.GetSharedParameterElements(Document);
                var scheduleCreator = new ViewScheduleHelper(viewSchedule, sharedParameters);

                // Columns appear in the order fields are added; a shared parameter missing from
                // the project makes CreateField throw, which aborts the whole action.
                scheduleCreator.CreateField(SytaDorSharedParameters.Common_Designation);
                var nameField = scheduleCreator.CreateField(SytaDorSharedParameters.Identity_Name);
                var typeField = scheduleCreator.CreateField(SytaDorSharedParameters.Identity_Type);
                scheduleCreator.CreateField(SytaDorSharedParameters.Identity_PartNumber);
                var manufacturerField = scheduleCreator.CreateField(SytaDorSharedParameters.Identity_Manufacturer);
                scheduleCreator.CreateField(SytaDorSharedParameters.Common_Unit);

                // The Count column sits between unit and weight because fields appear in the order
                // they are added.
                viewSchedule.Definition.AddField(ScheduleFieldType.Count);
                scheduleCreator.CreateField(SytaDorSharedParameters.Common_Weight);
                scheduleCreator.CreateField(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, true);

                // Rows sort by manufacturer, then type, then name.
                viewSchedule.Definition.SetSortGroupFields(new List<ScheduleSortGroupField>
                    {
                    new ScheduleSortGroupField(manufacturerField.FieldId, ScheduleSortOrder.Ascending),
                    new ScheduleSortGroupField(typeField.FieldId, ScheduleSortOrder.Ascending),
                    new ScheduleSortGroupField(nameField.FieldId, ScheduleSortOrder.Ascending)
                    }
                );

                // With itemizing off, rows with equal values in all sort fields merge into one
                // row, and the Count column shows how many elements that row stands for.
                viewSchedule.Definition.IsItemized = false;

                schedule = CreateSchedule(viewSchedule);
            }, TransactionNames.CreateElement);
            return schedule;
        }

        public ISchedule CreatePanelsSpecificationSchedule()
        {
            ISchedule schedule = null;
            DocumentController.ExecuteTransaction(() =>
            {
                // Limited to electrical equipment elements.
                var viewSchedule = ViewSchedule.CreateSchedule(Document, new ElementId(BuiltInCategory.OST_ElectricalEquipment));
                var sharedParameters = ElementCollector.GetSharedParameterElements(Document);
                var scheduleCreator = new ViewScheduleHelper(viewSchedule, sharedParameters);

                var panelNameField = scheduleCreator.CreateField(SytaDorSharedParameters.Panel_Name);
                var codeField = scheduleCreator.CreateField(SytaDorSharedParameters.Code_Function);
                var sortField = scheduleCreator.CreateField(SytaDorSharedParameters.SortingParameter);
                scheduleCreator.CreateField(SytaDorSharedParameters.Common_Designation);
                var nameField = scheduleCreator.CreateField(SytaDorSharedParameters.Identity_Name);
                var typeField = scheduleCreator.CreateField(SytaDorSharedParameters.Identity_Type);
                var partNumberField = scheduleCreator.CreateField(SytaDorSharedParameters.Identity_PartNumber);
                var manufacturerField = scheduleCreator.CreateField(SytaDorSharedParameters.Identity_Manufacturer);
                scheduleCreator.CreateField(SytaDorSharedParameters.Common_Unit);

                viewSchedule.Definition.AddField(ScheduleFieldType.Count);
                scheduleCreator.CreateField(SytaDorSharedParameters.Common_Weight);
                scheduleCreator.CreateField(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, true);

                // These three columns exist only for filtering and sorting; hidden fields still
                // take part in both.
                panelNameField.IsHidden = true;
                codeField.IsHidden = true;
                sortField.IsHidden = true;

                // Revit applies all filters together: a row needs a non-empty panel name, a
                // non-empty part number and a function code equal to the power panel constant.
                viewSchedule.Definition.SetFilters(new List<ScheduleFilter>
                {
                    new ScheduleFilter(panelNameField.FieldId, ScheduleFilterType.NotEqual, string.Empty),
                    new ScheduleFilter(partNumberField.FieldId, ScheduleFilterType.NotEqual, string.Empty),
                    new ScheduleFilter(codeField.FieldId, ScheduleFilterType.Equal, CodeFunction.SYTADOR_PowerPanel)
                });

                // Panel name comes first and shows a header, so each panel gets its own titled
                // group, ordered inside by the sorting parameter, manufacturer and type.
                viewSchedule.Definition.SetSortGroupFields(new List<ScheduleSortGroupField>
                    {
                    new ScheduleSortGroupField(panelNameField.FieldId, ScheduleSortOrder.Ascending) { ShowHeader = true},
                    new ScheduleSortGroupField(sortField.FieldId, ScheduleSortOrder.Ascending),
                    new ScheduleSortGroupField(manufacturerField.FieldId, ScheduleSortOrder.Ascending),
                    new ScheduleSortGroupField(typeField.FieldId, ScheduleSortOrder.Ascending)
                    }
                );

                viewSchedule.Definition.IsItemized = false;

                schedule = CreateSchedule(viewSchedule);
            }, TransactionNames.CreateElement);
            return schedule;
        }

        public ISchedule CreateDefaultCablesSchedule()
        {
            ISchedule schedule = null;
            DocumentController.ExecuteTransaction(() =>
            {
                // Rows are electrical circuits and stay itemized, one row per circuit.
                var viewSchedule = ViewSchedule.CreateSchedule(Document, new ElementId(BuiltInCategory.OST_ElectricalCircuit));
                var sharedParameters = ElementCollector.GetSharedParameterElements(Document);
                var scheduleCreator = new ViewScheduleHelper(viewSchedule, sharedParameters);

                var cableDesignationField = scheduleCreator.CreateField(SytaDorSharedParameters.Cable_Designation);
                // The circuit name comes from a built-in instance parameter rather than a shared
                // one.
                var cableNameField = scheduleCreator.CreateField(BuiltInParameter.RBS_ELEC_CIRCUIT_NAME, true);
                var circuitDesignationField = scheduleCreator.CreateField(SytaDorSharedParameters.Circuit_Designation);
                scheduleCreator.CreateField(SytaDorSharedParameters.Cable_MountingMethod);
                scheduleCreator.CreateField(SytaDorSharedParameters.Cable_Type);
                scheduleCreator.CreateField(SytaDorSharedParameters.Cable_CoresSection);
                var cableLengthField = scheduleCreator.CreateField(SytaDorSharedParameters.Cable_Length);

                // Sorts by circuit name, then cable designation, then circuit designation.
                viewSchedule.Definition.SetSortGroupFields(new List<ScheduleSortGroupField>
                    {
                    new ScheduleSortGroupField(cableNameField.FieldId, ScheduleSortOrder.Ascending),
                    new ScheduleSortGroupField(cableDesignationField?.FieldId, ScheduleSortOrder.Ascending),
                    new ScheduleSortGroupField(circuitDesignationField?.FieldId, ScheduleSortOrder.Ascending),
                    }
                );

                var formatOptions = cableLengthField.GetFormatOptions();
                // UseDefault must be off, or the project length units apply and the unit set next
                // has no effect.
                formatOptions.UseDefault = false;
                // The unit change goes through the version resolver; the edited options take
                // effect only once they are written back by SetFormatOptions.
                RevitVersionResolver.SetMetersAsUnitType(formatOptions);
                cableLengthField.SetFormatOptions(formatOptions);

                schedule = CreateSchedule(viewSchedule);
            }, TransactionNames.CreateElement);
            return schedule;
        }

        private ISchedule CreateSchedule(ViewSchedule viewSchedule)
        {
            // A schedule created here has no sheet ids recorded, unlike those built by the
            // constructor.
            var schedule = new Schedule(viewSchedule.Id.IntegerValue, viewSchedule.Name);
            Schedules.Add(schedule);
            return schedule;
        }
    }
}
