/*
 * Adds columns to one schedule view by shared parameter GUID or by built-in parameter, and
 * replaces its sort order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.RevitData;

namespace DraneDex.RevitManagers.Schedules
{
    public class ViewScheduleHelper
    {
        private readonly ViewSchedule _viewSchedule;
        private readonly List<SharedParameterElement> _sharedParameters;

        public ViewScheduleHelper(ViewSchedule viewSchedule, List<SharedParameterElement> sharedParameters = null)
        {
            _viewSchedule = viewSchedule;

            // A null list becomes empty, so shared-parameter lookups throw KeyNotFoundException
            // rather than NullReferenceException.
            _sharedParameters = sharedParameters ?? new List<SharedParameterElement>();
        }

        public ScheduleField CreateField(SharedParameterDefinition spSharedParameterDefinition)
        {
            // Finds the project's shared parameter element by GUID; the exception message carries
            // the missing GUID.
            var elementId = _sharedParameters.FirstOrDefault(n => n.GuidValue == spSharedParameterDefinition.Guid)?.Id ?? throw new KeyNotFoundException($"[{spSharedParameterDefinition.Guid}]");
            return _viewSchedule.Definition.AddField(ScheduleFieldType.Instance, elementId) ?? throw new NullReferenceException(nameof(ScheduleField));
        }

        public ScheduleField CreateField(BuiltInParameter builtInParameter, bool isInstance)
        {
            var elementId = new ElementId(builtInParameter);
            // Returns null instead of throwing, so callers must check the result.
            if (elementId == ElementId.InvalidElementId) return null;

            var type = isInstance ? ScheduleFieldType.Instance : ScheduleFieldType.ElementType;
            return _viewSchedule.Definition.AddField(type, elementId);
        }

        public void SetSorting(List<ScheduleField> fields)
        {
            // Null entries, such as those from the built-in overload, are dropped; list order sets
            // sort priority, and every level sorts ascending.
            var sortFields = fields.Where(n => n != null)
                .Select(n => new ScheduleSortGroupField(n.FieldId, ScheduleSortOrder.Ascending)).ToList();
            // Replaces any sorting already on the schedule.
            _viewSchedule.Definition.SetSortGroupFields(sortFields);
        }
    }
}
