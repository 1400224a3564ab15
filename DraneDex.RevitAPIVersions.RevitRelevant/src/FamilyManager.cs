/*
 * Forwards family parameter creation to the Revit family manager. One overload takes a category
 * and the other takes a spec type, so the type of the fourth argument decides which call runs.
 */
using Autodesk.Revit.DB;

namespace DraneDex.RevitAPIVersions.RevitRelevant
{
    public class FamilyManager
    {
        public static FamilyParameter AddParameter(Autodesk.Revit.DB.FamilyManager familyManager, string parameterName, ForgeTypeId groupTypeId, Category familyCategory, bool isInstance)
        {
            return familyManager.AddParameter(parameterName, groupTypeId, familyCategory, isInstance);
        }

        public static FamilyParameter AddParameter(Autodesk.Revit.DB.FamilyManager familyManager, string parameterName, ForgeTypeId groupTypeId, ForgeTypeId specTypeId, bool isInstance)
        {
            return familyManager.AddParameter(parameterName, groupTypeId, specTypeId, isInstance);
        }
    }
}
