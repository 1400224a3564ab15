using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Helpers.Revit.Comparers;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Families;
using DraneDex.Resources.Common.Revit;
using RevitAPIVersions.Resolver;

namespace DraneDex.RevitManagers.DeviceConverter;
/// <summary>
/// Builds product models from the device families loaded in the document, to stand beside the
/// database ones: one model per family, one product and device per type with the device's code
/// function. Element ids serve as model ids and product indexes, so a stored device set finds the
/// same family type again.
/// </summary>
public class RevitFamilyToDevicesConverter
{
    /// <summary>
    /// Device types kept as families in the document; other types come from the database only.
    /// </summary>
    private static readonly Dictionary<DeviceType, string> CodeFunctions = new Dictionary<DeviceType, string>
    {
        [DeviceType.PowerCable] = CodeFunction.CablePower
    };

    public IEnumerable<IProductModel> Convert(DeviceType deviceType)
    {
        if (!CodeFunctions.TryGetValue(deviceType, out var codeFunction)) return new List<IProductModel>();

        using var collector = new FilteredElementCollector(DocumentController.Document);
        return collector.OfClass(typeof(FamilySymbol)).OfType<FamilySymbol>()
            .Where(n => RevitFamilyConverter.GetCodeFunction(n) == codeFunction)
            .GroupBy(n => n.Family, new ElementComparer())
            .Select(n => CreateProductModel((Family)n.Key, n))
            .ToList();
    }

    private static IProductModel CreateProductModel(Family family, IEnumerable<FamilySymbol> familySymbols)
    {
        var productModel = new ProductModel
        {
            Id = family.Id.IntegerValue,
            Name = family.Name,
            ProductClassName = nameof(PowerCable),
            DbDevices = new List<Device>(),
            DbProducts = new List<Product>(),
            DbCompatibleProductModels = new List<ProductModel>(),
            DbCompatibleProductModelsWithThis = new List<ProductModel>()
        };

        foreach (var familySymbol in familySymbols.OrderBy(n => n.Name, new StringWithNumbersComparer()))
        {
            var cable = CreatePowerCable(familySymbol);
            var product = new Product
            {
                Id = familySymbol.Id.IntegerValue,
                Index = familySymbol.Id.IntegerValue,
                Type = familySymbol.Name,
                PartNr = familySymbol.get_Parameter(SytaDorSharedParameters.Identity_PartNumber.Guid)?.AsString(),
                Weight = cable.Weight,
                DbDevice = cable,
                DbProductModel = productModel
            };
            cable.DbProduct = product;
            cable.DbProductModel = productModel;
            productModel.DbDevices.Add(cable);
            productModel.DbProducts.Add(product);

            // The manufacturer is a type parameter; the first type that names one names it for the model.
            var manufacturer = familySymbol.get_Parameter(SytaDorSharedParameters.Identity_Manufacturer.Guid)?.AsString();
            if (productModel.DbManufacturer == null && !string.IsNullOrEmpty(manufacturer))
                productModel.DbManufacturer = new Manufacturer { Name = manufacturer };
        }

        return productModel;
    }

    /// <summary>
    /// Lengths and resistances are stored in internal units, as on the circuits and panels; the
    /// weight is the text of ADSK_Mass_Text.
    /// </summary>
    private static PowerCable CreatePowerCable(FamilySymbol familySymbol) => new PowerCable
    {
        Id = familySymbol.Id.IntegerValue,
        Name = familySymbol.Name,
        Cores = familySymbol.get_Parameter(SytaDorSharedParameters.Cable_Cores.Guid)?.AsInteger() ?? 0,
        SectionCore = familySymbol.get_Parameter(SytaDorSharedParameters.Cable_Section.Guid)?.AsDouble() ?? 0,
        Diameter = (familySymbol.get_Parameter(SytaDorSharedParameters.Cable_Diameter.Guid)?.AsDouble() ?? 0).ConvertFromInternalUnitsToMillimeters(),
        Weight = familySymbol.get_Parameter(SytaDorSharedParameters.Common_Weight.Guid)?.AsString().FirstDouble() ?? 0,
        R1 = RevitVersionResolver.ConvertFromInternalUnitsToOhmMeters(familySymbol.get_Parameter(SytaDorSharedParameters.R_Resistance.Guid)?.AsDouble() ?? 0),
        X1 = RevitVersionResolver.ConvertFromInternalUnitsToOhmMeters(familySymbol.get_Parameter(SytaDorSharedParameters.X_Reactance.Guid)?.AsDouble() ?? 0),
        R0 = RevitVersionResolver.ConvertFromInternalUnitsToOhmMeters(familySymbol.get_Parameter(SytaDorSharedParameters.R0_Resistance_ZeroSequence.Guid)?.AsDouble() ?? 0),
        X0 = RevitVersionResolver.ConvertFromInternalUnitsToOhmMeters(familySymbol.get_Parameter(SytaDorSharedParameters.X0_Reactance_ZeroSequence.Guid)?.AsDouble() ?? 0)
    };
}
