/*
 * Swaps an electrical panel's family for a generated one built from the panel's cabinets. Inside
 * the family document it hides geometry that is not a panel casing, adds and fills shared
 * parameters, loads a casing family chosen by the first cabinet's model, and places one casing per
 * cabinet side by side along X, deleting casings that match no cabinet. Last, it writes the
 * cabinet data onto the panel instance. PlaceFamilyInstances needs ElementFamilySymbol from
 * AddSytaDorFamilies, and the size association for a single cabinet needs the host parameters
 * created by AddParameters. Most steps branch on whether the panel has one cabinet or several.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Revit.Families;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using RevitAPIVersions.Resolver;

namespace DraneDex.RevitManagers.Elements.ReplaceFamilySymbol
{
    /// <summary>
    /// With one cabinet, the host family's size parameters drive the nested casing through
    /// associations. With several cabinets, each nested casing holds its own values, and the host
    /// gets only the manufacturer, function code and panel name parameters.
    /// </summary>
    public class ReplaceElectricalEquipmentBuilder : AbstractReplaceBuilder
    {
        /// <summary>
        /// Insertion point for the next newly created casing. PlaceFamilyInstances resets it to the
        /// origin, and each cabinet then moves it along X by its own width.
        /// </summary>
        private XYZ _placeXyz;

        /// <summary>
        /// Element seen as a panel; every cabinet lookup in this class goes through this cast.
        /// </summary>
        private IElectricalPanel ElectricalPanel => Element as IElectricalPanel;

	    public ReplaceElectricalEquipmentBuilder(IElectricalPanel electricalPanel) : base(electricalPanel)
        {
            
        }

        /// <summary>
        /// Builds the generated family's name from the cabinet count, the current symbol's family
        /// name and the first cabinet's product type.
        /// </summary>
        public override string GetValidFamilyName()
        {
            // An empty cabinet list is rejected here, so the branches below can rely on at least
            // one cabinet.
            if(!ElectricalPanel.Cabinets.Any()) throw new Exception("Cabinets is empty");

            string validName;

            if (ElectricalPanel.Cabinets.Count > 1)
            {
                // Several cabinets are named after the element alone, with a double underscore and
                // no model part.
                validName = "SYTADOR__" + Element.Name;
            }
            else
            {
                string electricalCabinetFamilyName = FamilyInstance.Symbol.FamilyName;
                // IndexOf finds the first "__", not the last. A null family name gives -1 and
                // falls through to the else branch.
                int indexOfLastPrefix = electricalCabinetFamilyName?.IndexOf("__") ?? -1;

                string modelOfPanel = ElectricalPanel.Cabinets.FirstOrDefault()?.Product.Type;

                // Example: family "ABC__Box" has "__" at 3, and 5 is less than 8, so the suffix
                // "Box" is kept and model "Prisma Pack" gives "SYTADOR_Prisma Pack__Box".
                if (indexOfLastPrefix >= 0 && indexOfLastPrefix + 2 < electricalCabinetFamilyName?.Length)
                {
                    string shortFamilyName = electricalCabinetFamilyName.Substring(indexOfLastPrefix + 2);
                    validName = "SYTADOR_" + modelOfPanel + "__" + shortFamilyName;
                }
                else
                {
                    // Reached when the name has no "__" or ends with it (for "ABC__", 3 + 2 is not
                    // less than 5), so the whole family name is appended.
                    validName = "SYTADOR_" + modelOfPanel + "__" + electricalCabinetFamilyName;
                }
            }

            // When Revit rejects the name, each listed character is removed by splitting on it and
            // joining the pieces with nothing between them.
            if (!NamingUtils.IsValidName(validName)) 
                validName = string.Join("", validName.Split('\\', ':', '{', '}', '[', ']', '|', ';', '<', '>', '?', '`', '~'));

            return validName;
        }

        public override void HideGeometryElements()
        {
            // Elements that are not family instances, or whose symbol lacks the function code,
            // give null here and are hidden along with the non-casing instances.
            DocumentController.ExecuteTransaction(ElementFamilyDocument, () => AllGeometryElements.Where(n => (n as FamilyInstance)?.Symbol.get_Parameter(SytaDorSharedParameters.Code_Function.Guid)?.AsString() != CodeFunction.SYTADOR_PanelCasing).ToList().ForEach(HideElement), "Hide Geometry");
        }

        public override void AddParameters()
        {
            // The two steps run as separate transactions in this order because
            // SetParametersInFamily looks parameters up by GUID and needs them added first.
            DocumentController.ExecuteTransaction(ElementFamilyDocument , AddParametersToFamily ,"Add Parameters");
            DocumentController.ExecuteTransaction(ElementFamilyDocument, SetParametersInFamily, "Set Parameters");
        }

        private void AddParametersToFamily()
        {
            // Manufacturer and function code are type parameters; the panel name is an instance
            // parameter.
            AddFamilyParameter(AdskCommonObligatory.ADSK_Manufacturer, false);
            AddFamilyParameter(SytaDorSharedParameters.Code_Function, false);
            AddFamilyParameter(SytaDorSharedParameters.Panel_Name, true);

            // With several cabinets the host family gets no size, name, mark, part-number or unit
            // parameters; each nested casing carries those values itself.
            if (ElectricalPanel.Cabinets.Count > 1) return;

            AddFamilyParameter(AdskSise.ADSK_Size_Depth, true);
            AddFamilyParameter(AdskSise.ADSK_Size_Height, true);
            AddFamilyParameter(AdskSise.ADSK_Size_Width, true);

            AddFamilyParameter(AdskCommonObligatory.ADSK_Name, true);
            AddFamilyParameter(AdskCommonObligatory.ADSK_Mark, true);
            AddFamilyParameter(AdskCommonObligatory.ADSK_PartNr, true);
            AddFamilyParameter(AdskCommonObligatory.ADSK_Unit, true);
        }

        private void AddFamilyParameter(SharedParameterDefinition familyParameter, bool isInstance)
        {
            // Looks up a host family parameter with the same shared GUID, so a parameter already
            // in the family can be reused.
            var existedParameter = ElementFamilyManager.get_Parameter(familyParameter.Guid);
            // Only the instance case reuses an existing parameter. A type request, or a missing
            // parameter, always goes on to add the definition.
            if (isInstance && existedParameter != null)
            {
                try
                {
                    ElementFamilyManager.MakeInstance(existedParameter);
                    return;
                }
                catch (InvalidOperationException)
                {
                    // If Revit refuses to turn the parameter into an instance one, it is removed
                    // so it can be added again with the wanted kind.
                    ElementFamilyManager.RemoveParameter(existedParameter);     
                }
            }

            // This sets the flag on the shared definition object itself, so the value stays on it
            // for any later use of the same definition.
            familyParameter.IsInstance = isInstance;
            SharedParametersController.AddToDocument(ElementFamilyDocument, new List<SharedParameterDefinition> {familyParameter});
        }

        private void SetParametersInFamily()
        {
            var adskManufacturerParameter = ElementFamilyManager.get_Parameter(AdskCommonObligatory.ADSK_Manufacturer.Guid);
            var builtinManufacturerParameter = ElementFamilyManager.get_Parameter(BuiltInParameter.ALL_MODEL_MANUFACTURER);
            var codeFunctionParameter = ElementFamilyManager.get_Parameter(SytaDorSharedParameters.Code_Function.Guid);

            // Formulas need string literals in quotes, so each constant is wrapped in escaped
            // double quotes.
            ElementFamilyManager.SetFormula(builtinManufacturerParameter, $"\"{Manufacturers.ZallanexElectric}\"");
            ElementFamilyManager.SetFormula(adskManufacturerParameter, $"\"{Manufacturers.ZallanexElectric}\"");
            ElementFamilyManager.SetFormula(codeFunctionParameter, $"\"{CodeFunction.SYTADOR_PowerPanel}\"");

            // Sizes are written into the host only for a single cabinet, matching the parameters
            // AddParametersToFamily created.
            if (ElectricalPanel.Cabinets.Count > 1) return;

            var firstProduct = ElectricalPanel.Cabinets.ElementAt(0).Product;

            var adskPanelDepthParameter = ElementFamilyManager.get_Parameter(AdskSise.ADSK_Size_Depth.Guid);
            var adskPanelHeightParameter = ElementFamilyManager.get_Parameter(AdskSise.ADSK_Size_Height.Guid);
            var adskPanelWidthParameter = ElementFamilyManager.get_Parameter(AdskSise.ADSK_Size_Width.Guid);

            // Product sizes are in millimetres and are converted to internal units before they are
            // written.
            ElementFamilyManager.Set(adskPanelDepthParameter, firstProduct.Depth.ConvertToInternalUnitsFromMillimeters());
            ElementFamilyManager.Set(adskPanelHeightParameter, firstProduct.Height.ConvertToInternalUnitsFromMillimeters());
            ElementFamilyManager.Set(adskPanelWidthParameter, firstProduct.Width.ConvertToInternalUnitsFromMillimeters());
        }

        public override void AddSytaDorFamilies()
        {             
            // The first cabinet's product type picks the casing family; a panel with no cabinets
            // gives null here.
            string model = ElectricalPanel.Cabinets.FirstOrDefault()?.Product.Type;

            if (model?.StartsWith("Pragma ") is true) model = "Pragma";
            if (model?.StartsWith("Mini Pragma ") is true) model = "Mini Pragma";

            switch (model)
            {
                case "Mini Pragma":
                    LoadFamily(FamiliesElectrical.Panel_SE_Pragma_file, FamiliesElectrical.Panel_SE_Pragma_Mini);
                    break;
                case "Pragma":
                    LoadFamily(FamiliesElectrical.Panel_SE_Pragma_file, FamiliesElectrical.Panel_SE_Pragma);
                    break;
                case "Prisma Pack":
                    LoadFamily(FamiliesElectrical.Panel_SE_Prisma_Pack_file, FamiliesElectrical.Panel_SE_Prisma_Pack);
                    break;                
                case "Prisma Plus G":
                    LoadFamily(FamiliesElectrical.Panel_SE_Prisma_Plus_G_file, FamiliesElectrical.Panel_SE_Prisma_Plus_G);
                    break;
                case "Prisma Plus P":
                    LoadFamily(FamiliesElectrical.Panel_SE_Prisma_Plus_P_file, FamiliesElectrical.Panel_SE_Prisma_Plus_P);
                    break;
                // Any other model, including null, stops the replacement with an exception.
                default:
                    throw new ArgumentOutOfRangeException("Casings of ElectricalPanel have invalid model");
            }
        }

        private void LoadFamily(byte[] file, string name)
        {
            // The casing family is loaded from embedded bytes only when the family document does
            // not already contain one with this name.
            Family placedFamily = ElementFamilyDocument.GetFamilyByName(name);

            if(placedFamily == null)
                DocumentController.ExecuteTransaction(ElementFamilyDocument, () =>
                {
                    placedFamily = FamilyHelper.LoadFamilyFromResource(ElementFamilyDocument, file, name);
                }, "Load Family");

            // The family's first symbol becomes the type that PlaceCabinet uses for every new
            // casing.
            ElementFamilySymbol = placedFamily?.GetFirstFamilySymbol();

            // Revit requires an active symbol before instances of it can be created, so it is
            // activated in its own transaction.
            if(!ElementFamilySymbol.IsActive)
                DocumentController.ExecuteTransaction(ElementFamilyDocument, ElementFamilySymbol.Activate, "Activate Family Symbol");

            CheckPlacedFamilySymbolParameters();
        }

        private void CheckPlacedFamilySymbolParameters()
        {
        }

        public override void PlaceFamilyInstances()
        {
            // Collects the casings already in the family document, identified by the function code
            // on their symbol, so they can be reused or deleted.
            List<FamilyInstance> casingFamilyInsances = new FilteredElementCollector(ElementFamilyDocument)
                   .WherePasses(new ElementClassFilter(typeof(FamilyInstance))).OfType<FamilyInstance>()
                   .Where(n => n.Symbol.get_Parameter(SytaDorSharedParameters.Code_Function.Guid)?.AsString()?.Equals(CodeFunction.SYTADOR_PanelCasing) is true).ToList();

            // Starting from the origin, cabinets of 800 mm and 600 mm give new casings at X = 0 mm
            // and X = 800 mm.
            _placeXyz = XYZ.Zero;
            ElectricalPanel.Cabinets.ForEach(casing => PlaceCabinetFamilyInstance(casingFamilyInsances, casing));
            // Whatever is left in the list matched no cabinet and is deleted.
            DeleteUnnecessaryCasings(casingFamilyInsances);
        }
        

        public override void SetParameters()
        {
            // Zero cabinets writes nothing; one copies that cabinet's data; several write group
            // values.
            if (ElectricalPanel.Cabinets.Count == 1)
                DocumentController.ExecuteTransaction(SetParametersOneCabinet, TransactionNames.ParameterSet);
            else if(ElectricalPanel.Cabinets.Count > 1)
                DocumentController.ExecuteTransaction(ResetParametersCabinet, TransactionNames.ParameterSet);
        }
        
        private void PlaceCabinetFamilyInstance(List<FamilyInstance> casingFamilyInstances, ICabinet cabinet)
        {
            var product = cabinet.Product;

            // A casing is reused when its Mark equals the product Id, the key SetParametersCabinet
            // writes. A reused casing keeps its current location; only new casings go to
            // _placeXyz.
            var cabinetFamilyInstance = casingFamilyInstances.FirstOrDefault(n => n.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString() == product.Id.ToString());
            if (cabinetFamilyInstance == null)
                DocumentController.ExecuteTransaction(ElementFamilyDocument, () => cabinetFamilyInstance = PlaceCabinet(), "Place Family Instance", true);

            // Removing the match keeps it out of DeleteUnnecessaryCasings and stops a later
            // cabinet from claiming the same casing.
            casingFamilyInstances.Remove(cabinetFamilyInstance);

            DocumentController.ExecuteTransaction(ElementFamilyDocument, () => SetParametersCabinet(cabinet, cabinetFamilyInstance), "Set Parameters", true);

            // Moves the insertion point by this cabinet's width, even when an existing casing was
            // reused.
            _placeXyz = new XYZ(_placeXyz.X + product.Width.ConvertToInternalUnitsFromMillimeters(), 0, 0);
        }

        private FamilyInstance PlaceCabinet()
        {

            // Creates a casing at the current _placeXyz with the symbol that LoadFamily set.
            return ElementFamilyDocument.FamilyCreate.NewFamilyInstance(_placeXyz, ElementFamilySymbol, StructuralType.NonStructural);
        }

        private void SetParametersCabinet(ICabinet cabinet, FamilyInstance familyInstance)
        {
            var product = cabinet.Product;
            // Writes the Mark used as the reuse key on the next run.
            familyInstance.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.Set(product.Id);

            if (ElectricalPanel.Cabinets.Count == 1)
            {
                // With one cabinet, the nested sizes follow the host family parameters.
                AssociateFamilyInstanceParameters(familyInstance);
            }
            else
            {
                // With several cabinets, associations are cleared first so each casing's own
                // values stay in effect.
                UnassociateFamilyInstanceParameters(familyInstance);

                var depth = product.Depth.ConvertToInternalUnitsFromMillimeters();
                var height = product.Height.ConvertToInternalUnitsFromMillimeters();
                var width = product.Width.ConvertToInternalUnitsFromMillimeters();

                familyInstance.get_Parameter(SytaDorSharedParameters.Panel_Name.Guid).Set(ElectricalPanel.Name);
                familyInstance.get_Parameter(AdskSise.ADSK_Size_Depth.Guid)?.Set(depth);
                familyInstance.get_Parameter(AdskSise.ADSK_Size_Height.Guid)?.Set(height);
                familyInstance.get_Parameter(AdskSise.ADSK_Size_Width.Guid).Set(width);
                familyInstance.get_Parameter(AdskCommonObligatory.ADSK_PartNr.Guid).Set(product.PartNr);
                familyInstance.get_Parameter(AdskCommonObligatory.ADSK_Name.Guid).Set(product.Name);
                familyInstance.get_Parameter(AdskCommonObligatory.ADSK_Mark.Guid).Set(product.Type);
                familyInstance.get_Parameter(AdskCommonObligatory.ADSK_Unit.Guid).Set(product.ProductModel?.Unit);
                // The built-in manufacturer is written only when it is writable; the other
                // parameters are set without that check.
                var parameter = familyInstance.get_Parameter(BuiltInParameter.ALL_MODEL_MANUFACTURER);
                if (!parameter.IsReadOnly)
                    parameter.Set(Manufacturers.ZallanexElectric);
            }
        }

        /// <summary>
        /// Links the three size parameters to the host and unlinks the text parameters, which for
        /// one cabinet the host instance holds directly.
        /// </summary>
        private void AssociateFamilyInstanceParameters(FamilyInstance familyInstance)
        {            
            AssociateFamilyParameter(familyInstance, AdskSise.ADSK_Size_Depth.Guid);
            AssociateFamilyParameter(familyInstance, AdskSise.ADSK_Size_Height.Guid);
            AssociateFamilyParameter(familyInstance, AdskSise.ADSK_Size_Width.Guid);

            UnassociateFamilyParameter(familyInstance, SytaDorSharedParameters.Panel_Name.Guid);
            UnassociateFamilyParameter(familyInstance, AdskCommonObligatory.ADSK_PartNr.Guid);
            UnassociateFamilyParameter(familyInstance, AdskCommonObligatory.ADSK_Name.Guid);
            UnassociateFamilyParameter(familyInstance, AdskCommonObligatory.ADSK_Mark.Guid);
            UnassociateFamilyParameter(familyInstance, AdskCommonObligatory.ADSK_Unit.Guid);
        }

        private void AssociateFamilyParameter(FamilyInstance familyInstance, Guid guid)
        {
            var parameter = familyInstance.get_Parameter(guid);
            // A casing family without the parameter only logs a warning, and the other parameters
            // are still processed.
            if (parameter == null)
            {
                Logger.Warn($"{nameof(FamilyInstance)} of '{familyInstance.Symbol.FamilyName} : {familyInstance.Symbol.Name}' has no parameter '{guid}'" +
                              "\n\t " + GetType().FullName + "\n\t\t AssociateFamilyParameter");
            }
            else ElementFamilyManager.AssociateElementParameterToFamilyParameter(parameter, ElementFamilyManager.get_Parameter(guid));
        }

        private void UnassociateFamilyInstanceParameters(FamilyInstance familyInstance)
        {
            UnassociateFamilyParameter(familyInstance, SytaDorSharedParameters.Panel_Name.Guid);
            UnassociateFamilyParameter(familyInstance, AdskSise.ADSK_Size_Depth.Guid);
            UnassociateFamilyParameter(familyInstance, AdskSise.ADSK_Size_Height.Guid);
            UnassociateFamilyParameter(familyInstance, AdskSise.ADSK_Size_Width.Guid);
            UnassociateFamilyParameter(familyInstance, AdskCommonObligatory.ADSK_PartNr.Guid);
            UnassociateFamilyParameter(familyInstance, AdskCommonObligatory.ADSK_Name.Guid);
            UnassociateFamilyParameter(familyInstance, AdskCommonObligatory.ADSK_Mark.Guid);
            UnassociateFamilyParameter(familyInstance, AdskCommonObligatory.ADSK_Unit.Guid);
        }

        private void UnassociateFamilyParameter(FamilyInstance familyInstance, Guid guid)
        {
            // Passing null as the family parameter removes any existing association.
            ElementFamilyManager.AssociateElementParameterToFamilyParameter(familyInstance.get_Parameter(guid), null);
        }

        private void DeleteUnnecessaryCasings(IEnumerable<FamilyInstance> casingFamilyInsances)
        {
            // Ids are copied first so that Delete receives one collection in a single transaction.
            var casingFamilyInstanceToDeleteIds = casingFamilyInsances.Select(n => n.Id).ToList();

            DocumentController.ExecuteTransaction(ElementFamilyDocument, () => ElementFamilyDocument.Delete(casingFamilyInstanceToDeleteIds), "Delete Family Instances");
        }

        private void SetParametersOneCabinet()
        {
            // Copies the only cabinet's name, sizes and text values onto the instance.
            var firstProduct = ElectricalPanel.Cabinets[0].Product;                     

            GetNonReadOnlyParameter(SytaDorSharedParameters.Panel_Name.Guid)?.Set(ElectricalPanel.Name);
            GetNonReadOnlyParameter(AdskSise.ADSK_Size_Depth.Guid)?.Set(firstProduct.Depth.ConvertToInternalUnitsFromMillimeters());
            GetNonReadOnlyParameter(AdskSise.ADSK_Size_Height.Guid)?.Set(firstProduct.Height.ConvertToInternalUnitsFromMillimeters());
            GetNonReadOnlyParameter(AdskSise.ADSK_Size_Width.Guid)?.Set(firstProduct.Width.ConvertToInternalUnitsFromMillimeters());
            GetNonReadOnlyParameter(AdskCommonObligatory.ADSK_Name.Guid)?.Set(firstProduct.Name);
            GetNonReadOnlyParameter(AdskCommonObligatory.ADSK_Mark.Guid)?.Set(firstProduct.Type);
            GetNonReadOnlyParameter(AdskCommonObligatory.ADSK_PartNr.Guid)?.Set(firstProduct.PartNr);
            GetNonReadOnlyParameter(AdskCommonObligatory.ADSK_Unit.Guid)?.Set(firstProduct.ProductModel?.Unit);
        }

        private void ResetParametersCabinet()
        {
            // Depth and height come from the first cabinet only.
            var firstProduct = ElectricalPanel.Cabinets[0].Product;

            GetNonReadOnlyParameter(SytaDorSharedParameters.Panel_Name.Guid)?.Set(ElectricalPanel.Name);
            GetNonReadOnlyParameter(AdskSise.ADSK_Size_Depth.Guid)?.Set(firstProduct.Depth.ConvertToInternalUnitsFromMillimeters());
            GetNonReadOnlyParameter(AdskSise.ADSK_Size_Height.Guid)?.Set(firstProduct.Height.ConvertToInternalUnitsFromMillimeters());
            // The group width is the sum of the cabinet widths. For example, cabinets of 800 mm,
            // 600 mm and 400 mm give 1800 mm.
            GetNonReadOnlyParameter(AdskSise.ADSK_Size_Width.Guid)?.Set(ElectricalPanel.Cabinets.Sum(c => c.Product.Width).ConvertToInternalUnitsFromMillimeters());
            // The group has no single product, so the product text fields are cleared.
            GetNonReadOnlyParameter(AdskCommonObligatory.ADSK_Name.Guid)?.Set(string.Empty);
            GetNonReadOnlyParameter(AdskCommonObligatory.ADSK_Mark.Guid)?.Set(string.Empty);
            GetNonReadOnlyParameter(AdskCommonObligatory.ADSK_PartNr.Guid)?.Set(string.Empty);
            GetNonReadOnlyParameter(AdskCommonObligatory.ADSK_Unit.Guid)?.Set(string.Empty);
        }

        private Parameter GetNonReadOnlyParameter(Guid guid)
        {
            Parameter param = FamilyInstance.get_Parameter(guid);
            // Returns null for a missing or read-only parameter, so callers using ?.Set skip it.
            return param == null || param.IsReadOnly ? null : param;
        }
    }
}
