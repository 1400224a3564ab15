/*
 * Makes sure the document has a power-cable family type. LoadFromApp returns true at once when any
 * loaded type carries the CablePower function code. Otherwise it asks the user, and on Yes runs
 * CheckCablePower inside one transaction, which replaces any family with the resource name by a
 * fresh copy loaded from embedded bytes.
 */
#region Using

using System.Linq;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.Resources.Revit.Families;
using RvtDb = Autodesk.Revit.DB;
using RvtUi = Autodesk.Revit.UI;

#endregion

namespace DraneDex.AddIn.CheckLoadedFamilies
{
    public static class ElectricalManager
    {
        #region Methods

        public static bool LoadFromApp(RvtDb.Document doc)
        {
            var familySymbols = new RvtDb.FilteredElementCollector(doc)
                .OfClass(typeof(RvtDb.FamilySymbol))
                .OfType<RvtDb.FamilySymbol>()
                .ToList();

            // Holds true if any family type's Code_Function parameter equals CablePower; types
            // without the parameter count as false.
            var firstOrDefault = familySymbols.Any(n => n.get_Parameter(SytaDorSharedParameters.Code_Function.Guid)?.AsString() ==
                                                             CodeFunction.CablePower);
            if (firstOrDefault)
            {
                return true;
            }

            var dialogResult = TaskDialogHelper.ShowWarning(DialogTexts.QuestionLoadElectricalDefault,
                RvtUi.TaskDialogCommonButtons.Yes | RvtUi.TaskDialogCommonButtons.No);
            // Any answer other than Yes, including closing the dialog, returns false without
            // touching the document.
            if (dialogResult != RvtUi.TaskDialogResult.Yes)
            {
                return false;
            }

            var success = false;
            using (var trans = new RvtDb.Transaction(doc, TransactionNames.LoadFamilies))
            {
                trans.Start();
                success = CheckCablePower(doc);
                if (success)
                {
                    trans.Commit();
                }
                else
                {
                    trans.RollBack();
                }
            }

            return success;
        }

        private static bool CheckCablePower(RvtDb.Document doc)
        {
            var fileBytes = FamiliesElectrical.Cable_Power_ВВГнгАLS_file;
            var familyName = FamiliesElectrical.Cable_Power_ВВГнгАLS;

            var loadingFamily = new RvtDb.FilteredElementCollector(doc)
                .OfClass(typeof(RvtDb.Family))
                .OfType<RvtDb.Family>()
                .FirstOrDefault(n => n.Name == familyName);

            // A family with this name but no CablePower-coded type gets past the check above, so
            // it is deleted before loading; deleting a Family also removes its types and placed
            // instances.
            if (loadingFamily != null)
            {
                doc.Delete(loadingFamily.Id);
            }

            // Success means the helper returned a loaded object rather than null.
            return FamilyHelper.LoadFamilyFromResource(doc, fileBytes, familyName) != null;

        }

        #endregion
    }
}
