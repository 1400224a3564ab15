/*
 * Extension methods that edit parameters inside a family document through its FamilyManager.
 * RegroupParameter exits when the parameter is already in the target group and otherwise
 * dispatches on whether it is shared. A non-shared parameter is moved by replacing it with one of
 * the same name and instance/type kind in the new group. ReorderParameters pulls the named
 * parameters to the front, optionally after a name sort, and passes the whole list back to
 * FamilyManager.
 */
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common.Comparer;
using System.Collections.Generic;
using System.Linq;

namespace DraneDex.Helpers.Revit
{
    public static class FamilyParameterHelper
    {
        public static bool IsBuiltInParameter(this FamilyParameter familyParameter)
        {
            InternalDefinition internalDefinition = (InternalDefinition)familyParameter.Definition;

            // A parameter with no definition is counted as built-in.
            if (internalDefinition == null)
                return true;

            return internalDefinition.BuiltInParameter != BuiltInParameter.INVALID;
        }

        public static void RegroupParameter(this FamilyParameter familyParameter, BuiltInParameterGroup parameterGroup, Document doc)
        {
            if (familyParameter.Definition.ParameterGroup == parameterGroup)
                return;

            if (familyParameter.IsShared)
                RegroupSharedParameter(familyParameter, parameterGroup, doc);
            else
                RegroupInternalParameter(familyParameter, parameterGroup, doc);
        }

        private static void RegroupSharedParameter(FamilyParameter familyParameter, BuiltInParameterGroup parameterGroup, Document doc)
        {
            
        }

        private static void RegroupInternalParameter(FamilyParameter familyParameter, BuiltInParameterGroup parameterGroup, Document doc)
        {
            // Passing the current name and IsInstance means only the group changes.
            doc.FamilyManager.ReplaceParameter(familyParameter, familyParameter.Definition.Name, parameterGroup, familyParameter.IsInstance);
        }

        public static void ReorderParameters(this FamilyManager familyManager, IList<string> parameterNames, bool sortingByNameBefore = false)
        {
            IList<FamilyParameter> familyParameters = familyManager.GetParameters();

            if (sortingByNameBefore)
                familyParameters = familyParameters.OrderBy(n => n.Definition.Name, new StringWithNumbersComparer(true)).ToList();

            // Each found name is moved to index 0, so the last name ends up first. For example,
            // parameters [C, A, B] and names [A, B] give [A, C, B] and then [B, A, C]. Names that
            // match no parameter are skipped.
            foreach (string parameterName in parameterNames)
            {
                FamilyParameter familyParameter = familyParameters.FirstOrDefault(n => n.Definition.Name == parameterName);

                if (familyParameter == null)
                    continue;

                familyParameters.Remove(familyParameter);
                familyParameters.Insert(0, familyParameter);
            }

            familyManager.ReorderParameters(familyParameters);
        }

    }
}
