/*
 * Creates a minimal device instance family with one type named after the family document's title,
 * a fixed set of shared parameters and a tiny solid cylinder as its geometry. It adds no nested
 * families. The base class calls the type, parameter and geometry hooks inside its creation
 * transaction.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common.Math;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Resources.Common.Revit;
using Document = Autodesk.Revit.DB.Document;

namespace DraneDex.RevitManagers.Families.InstanceCreators;
public class DeviceInstanceFamilyCreator : AbstractFamilyCreator
{
    #region Construct and Destruct

    public DeviceInstanceFamilyCreator(Document document, byte[] templateFile, string name) : base(document, templateFile, name)
    {
    }

    #endregion





    public override void AddTypes()
    {
        FamilyDocument.FamilyManager.NewType(FamilyDocument.Title);
    }

    public override void AddParameters()
    {
        var parameterDefinitions = new List<SharedParameterDefinition>()
        {
            SytaDorSharedParameters.Common_Designation,
            SytaDorSharedParameters.Circuit_Designation,
            SytaDorSharedParameters.Panel_Name,
            SytaDorSharedParameters.Id_Owner,
            SytaDorSharedParameters.Identity_Name,
            SytaDorSharedParameters.Identity_Type,
            SytaDorSharedParameters.Identity_PartNumber,
            SytaDorSharedParameters.Identity_Manufacturer,
            SytaDorSharedParameters.Common_Unit,
            SytaDorSharedParameters.Common_Weight
        };
        // Every definition listed so far becomes an instance parameter. Code_Function is then
        // added as a type parameter and SortingParameter as an instance parameter.
        parameterDefinitions.ForEach(n => n.IsInstance = true);

        var codeFunctionParameterDefinition = SytaDorSharedParameters.Code_Function;
        codeFunctionParameterDefinition.IsInstance = false;
        parameterDefinitions.Add(codeFunctionParameterDefinition);

        var sortingPropertiesParameterDefinition = SytaDorSharedParameters.SortingParameter;
        sortingPropertiesParameterDefinition.IsInstance = true;
        parameterDefinitions.Add(sortingPropertiesParameterDefinition);

        SharedParametersController.AddToDocument(FamilyDocument, parameterDefinitions, false);

        // The parameters are fetched by Guid after AddToDocument, so the formula and value apply
        // to the family parameters just created.
        var codeFunctionParameter = FamilyDocument.FamilyManager.get_Parameter(codeFunctionParameterDefinition.Guid);
        // The value is wrapped in double quotes because a text formula must be a string literal.
        // This fixes Code_Function to the device instance code.
        FamilyDocument.FamilyManager.SetFormula(codeFunctionParameter, $"\"{CodeFunction.DeviceInstance}\"");

        var sortingPropertiesParameter = FamilyDocument.FamilyManager.get_Parameter(sortingPropertiesParameterDefinition.Guid);
        // Sets SortingParameter to 1 for the family manager's current type.
        FamilyDocument.FamilyManager.Set(sortingPropertiesParameter, 1);
    }

    public override void AddGeometry()
    {
        CreateCylinder();
    }

    private void CreateCylinder()
    {
        var radius = UnitConverter.MillimetersToFeet(0.5);
        var circle = Arc.Create(XYZ.Zero, radius, 0, 2 * System.Math.PI, XYZ.BasisX, XYZ.BasisY);
        var curveArray = new CurveArray();
        curveArray.Append(circle);

        var curveArrayArray = new CurveArrArray();
        curveArrayArray.Append(curveArray);

        // Takes the first sketch plane whose normal is +Z (a horizontal plane) to sketch on. The
        // result is null when the family document has no such plane.
        var sketchPlane = ElementCollector.GetElementsOfClass<SketchPlane>(FamilyDocument).FirstOrDefault(e => e.GetPlane().Normal.IsAlmostEqualTo(new XYZ(0, 0, 1)));

        var height = UnitConverter.MillimetersToFeet(1);
        // Passing true makes a solid extrusion, giving a cylinder of 0.5 mm radius (1 mm diameter)
        // and 1 mm height after the millimetre lengths are converted.
        FamilyDocument.FamilyCreate.NewExtrusion(true, curveArrayArray, sketchPlane, height);
    }

    public override void AddSubFamilies()
    {
    }
}
