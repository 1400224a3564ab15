using System;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;

namespace DraneDex.Helpers.Revit
{
    public static class ParameterHelper
    {
        /// <summary>
        /// Null for a missing element (DocumentController.GetFamilyByCodeFunction looks up a family
        /// without types by InvalidElementId).
        /// </summary>
        public static Parameter Get(this Element element, SharedParameterDefinition sharedParameterDefinition) =>
            element?.get_Parameter(sharedParameterDefinition.Guid);

        /// <summary>
        /// Writes the text when the instance has the shared parameter; otherwise nothing happens.
        /// </summary>
        public static bool SetParameter(this FamilyInstance familyInstance, Guid guid, string value) =>
            familyInstance.get_Parameter(guid)?.Set(value) ?? false;
    }
}
