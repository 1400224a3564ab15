/*
 * Copies the panel's cabinet product data onto its Revit element as part number and size
 * parameters, converting millimetres to feet, and sets the model name of the family type, all in
 * one transaction it opens itself.
 */
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common.Math;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using Document = Autodesk.Revit.DB.Document;

namespace DraneDex.RevitManagers.Elements
{
    public class ElectricalPanelSizeManager
    {
        public static void SetSizes(IElectricalPanel electricalPanel)
        {
            var document = DocumentController.Document;
            var element = document.GetElement(new ElementId(electricalPanel.Id));

            // A panel with no matching element returns before any transaction is opened.
            if (element == null)
                return;

            // Part number, depth and height come only from the first cabinet; with no cabinet or
            // no product, depth falls back to 250 mm and height to 1000 mm, and the part number is
            // null.
            var cabinet = electricalPanel.Cabinets.FirstOrDefault();
            var product = cabinet?.Product;
            var distributionBoardPartNr = product?.PartNr;

            var distributionBoardDepth = (product?.Depth ?? 250).MillimetersToFeet();
            var distributionBoardHeight = (product?.Height ?? 1000).MillimetersToFeet();
            // Width is the sum across all cabinets, so for two 600 mm cabinets it is 1200 mm. A
            // cabinet without a product adds nothing to the width, just as depth and height
            // tolerate a missing one.
            var distributionBoardWidth = electricalPanel.Cabinets.Sum(n => n.Product?.Width ?? 0).MillimetersToFeet();

            using (var transaction = new Transaction(document, "Set sizes"))
            {
                transaction.Start();

                // Each parameter missing from the element is skipped by the null-conditional call
                // rather than failing.
                element.get_Parameter(SytaDorSharedParameters.Identity_PartNumber.Guid)?.Set(distributionBoardPartNr);
                element.get_Parameter(SytaDorSharedParameters.Size_Depth.Guid)?.Set(distributionBoardDepth);
                element.get_Parameter(SytaDorSharedParameters.Size_Height.Guid)?.Set(distributionBoardHeight);
                element.get_Parameter(SytaDorSharedParameters.Size_Width.Guid)?.Set(distributionBoardWidth);

                (element as FamilyInstance)?.Symbol?.get_Parameter(BuiltInParameter.SYMBOL_MODEL_NAME)?.Set("Zallanex Electric");

                transaction.Commit();
            }
        }
    }
}
