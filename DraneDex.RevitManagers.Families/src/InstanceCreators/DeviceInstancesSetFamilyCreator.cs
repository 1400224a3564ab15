/*
 * Builds a Revit family that nests eight copies of a device family and exposes per-device and
 * circuit parameters on the set. AddSubFamilies creates the device family inside the family
 * document, places the instances in a transaction and stores them in _subFamilyInstances.
 * AddParameters then adds shared circuit parameters and, for each stored instance, a block of text
 * and yes/no family parameters. Each of these is associated with the matching parameter of that
 * instance. AddParameters indexes into the stored instances, so AddSubFamilies must have run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Revit.Families;
using DraneDex.ServicePrograms.Logger;
using DraneDex.RevitData;
using RevitAPIVersions.Resolver;
using RevitAPIVersions.Resolver.Parameters;

namespace DraneDex.RevitManagers.Families.InstanceCreators
{
    public class DeviceInstancesSetFamilyCreator : AbstractFamilyCreator
    {
        /// <summary>
        /// Count of nested device instances; every per-device loop and the parameter blocks "Device
        /// 1" through "Device 8" follow it.
        /// </summary>
        public const int NumberOfInstances = 8;
        private const string Device = "Device";
        /// <summary>
        /// Group that all per-device parameters are placed in, given as a raw group value cast to
        /// the version-independent proxy enum.
        /// </summary>
        private const BuiltInParameterGroupProxy DeviceParameterGroup = (BuiltInParameterGroupProxy)(-5000175);

        /// <summary>
        /// Filled by CreateFamilyInstances in placement order, so index i holds device number i + 1
        /// for the association steps.
        /// </summary>
        private readonly List<FamilyInstance> _subFamilyInstances;
        /// <summary>
        /// Spacing between nested instances: 1 mm converted to Revit internal units, so the eight
        /// instances sit along Y from 0 to 7 mm.
        /// </summary>
        private readonly double _interval = RevitVersionResolver.ConvertToInternalUnitsFromMillimeters(1);

        /// <summary>
        /// Suffixes used by GetParameterName; IsVisible has no entry, so its parameter name is just
        /// "Device N".
        /// </summary>
        private static readonly Dictionary<DeviceInstanceParameter, string> Dictionary =
            new Dictionary<DeviceInstanceParameter, string>
            {
                [DeviceInstanceParameter.Designation] = "Designation",
                [DeviceInstanceParameter.Name] = "Name",
                [DeviceInstanceParameter.Model] = "Model",
                [DeviceInstanceParameter.PartNr] = "PartNr",
                [DeviceInstanceParameter.Manufacturer] = "Manufacturer",
                [DeviceInstanceParameter.Unit] = "Unit",
                [DeviceInstanceParameter.Mass] = "Mass"
            };

        public DeviceInstancesSetFamilyCreator(Document document, byte[] templateFile, string name) : base(document,
            templateFile, name)
        {
            _subFamilyInstances = new List<FamilyInstance>();
        }

        public override void AddSubFamilies()
        {
            // The device family is created for FamilyDocument, so its symbols are looked up there.
            Family deviceFamily = FamilyCreatingManager.CreateDeviceInstanceFamily(FamilyDocument);

            Element familySymbolElement = FamilyDocument.GetElement(deviceFamily.GetFamilySymbolIds().First());
            // Only the first symbol is used; any other element type there aborts creation with an
            // exception.
            if (!(familySymbolElement is FamilySymbol familySymbol))
                throw new Exception("familySymbolElement is not FamilySymbol");

            // Instance placement modifies the family document, so it runs inside a transaction.
            DocumentController.ExecuteTransaction(FamilyDocument, () => CreateFamilyInstances(familySymbol),
                "Create family instances");
        }

        private void CreateFamilyInstances(FamilySymbol familySymbol)
        {
            // A symbol must be active before instances of it can be placed.
            familySymbol.Activate();
            for (int i = 0; i < NumberOfInstances; i++)
            {
                // Example: i = 3 gives a point 3 mm along Y.
                XYZ pointInstance = new XYZ(0, i * _interval, 0);
                _subFamilyInstances.Add(FamilyDocument.FamilyCreate.NewFamilyInstance(pointInstance, familySymbol,
                    StructuralType.NonStructural));
            }
        }

        public override void AddTypes()
        {
            // Creates a single type named after the family document's title.
            FamilyDocument.FamilyManager.NewType(FamilyDocument.Title);
        }

        public override void AddParameters()
        {
            // Circuit parameters are added before the parameter list is captured, so they are part
            // of the order passed to ReorderParameters.
            AddCircuitParameters();
            // Snapshot of the existing parameters in their current order; the per-device blocks
            // are appended after it.
            var familyParameters = FamilyDocument.FamilyManager.Parameters.OfType<FamilyParameter>().ToList();
            AddDevicesParameters(familyParameters);
            // Applies the combined order, so each device's header is followed by its eight value
            // parameters, block after block.
            FamilyDocument.FamilyManager.ReorderParameters(familyParameters);
        }

        private void AddCircuitParameters()
        {
            List<SharedParameterDefinition> definitions = new List<SharedParameterDefinition>
            {
                SytaDorSharedParameters.Circuit_Designation,
                SytaDorSharedParameters.Panel_Name,
                SytaDorSharedParameters.Id_Owner,
            };
            // The three circuit parameters are instance parameters, so each placed set can carry
            // its own circuit values.
            definitions.ForEach(x => x.IsInstance = true);

            // Family version and code function are type parameters whose values are fixed by
            // formulas below.
            var deviceFamilyVersion = AdskCommonOptional.ADSK_Family_Version;
            deviceFamilyVersion.IsInstance = false;
            definitions.Add(deviceFamilyVersion);
            
            var codeFunction = SytaDorSharedParameters.Code_Function;
            codeFunction.IsInstance = false;
            definitions.Add(codeFunction);
            
            // All five definitions are added to the family document in one call; the formula and
            // association steps below look them up by GUID.
            SharedParametersController.AddToDocument(FamilyDocument, definitions);

            var code_Function = FamilyDocument.FamilyManager.get_Parameter(SytaDorSharedParameters.Code_Function.Guid);
            // The formula is a quoted string literal, which fixes the value to the set's code
            // function constant.
            FamilyDocument.FamilyManager.SetFormula(code_Function, $"\"{CodeFunction.DeviceInstancesSet}\"");
            
            var deviceFamilyVersionParameter = FamilyDocument.FamilyManager.get_Parameter(AdskCommonOptional.ADSK_Family_Version.Guid);
            // Stamps the expected version; FamilyCreatingManager compares it with the stored
            // version to decide whether to replace a loaded family.
            FamilyDocument.FamilyManager.SetFormula(deviceFamilyVersionParameter, $"\"{FamiliesCommon.ElectricalEquipmentDevicesSetVersion}\"");

            // Links the circuit parameters of every nested instance to the set's own, so one value
            // on the set reaches all eight devices.
            for (int i = 0; i < NumberOfInstances; i++)
                AssociateParameters(i);
        }

        private void AssociateParameters(int i)
        {
            var subFamilyInstance = _subFamilyInstances.ElementAt(i);
            // ElementAt throws when i is past the end of the list, so this check only catches a
            // null entry.
            if (subFamilyInstance == null)
                throw new NullReferenceException("SubFamilyInstance is null");

            // Each call pairs the instance parameter and family parameter that share the same
            // GUID; a missing one on either side is logged and skipped.
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Circuit_Designation.Guid);
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Panel_Name.Guid);
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Id_Owner.Guid);
        }

        private void AddDevicesParameters(List<FamilyParameter> familyParameters)
        {
            // Each iteration appends one nine-parameter block to the list later used for
            // reordering.
            for (int i = 0; i < NumberOfInstances; i++)
                familyParameters.AddRange(AddDeviceParameters(i));
        }

        private List<FamilyParameter> AddDeviceParameters(int i)
        {
            // Parameter names are 1-based while the instance list index i is 0-based.
            int deviceNumber = i + 1;
            // Header parameter, named for example "===== Device 3 =====" for i = 2, acting as a
            // divider inside the device group.
            var groupNameParameter = RevitVersionResolver.AddFamilyParameter(FamilyDocument.FamilyManager,
                string.Format("===== Device {0} =====", deviceNumber), DeviceParameterGroup, ParameterTypeProxy.Text,
                true);
            // The formula sets the header's value to its own name, quoted as a string literal.
            FamilyDocument.FamilyManager.SetFormula(groupNameParameter, "\"" + groupNameParameter.Definition.Name + "\"");

            // Yes/no parameter named "Device N" with no suffix, since IsVisible has no dictionary
            // entry.
            var isVisibleParameter = RevitVersionResolver.AddFamilyParameter(FamilyDocument.FamilyManager,
                GetParameterName(deviceNumber, DeviceInstanceParameter.IsVisible),
                DeviceParameterGroup, ParameterTypeProxy.YesNo, true);

            // The remaining seven value parameters are text parameters named "Device N - Suffix",
            // for example "Device 3 - Model".
            var familyParameterDesignation = RevitVersionResolver.AddFamilyParameter(FamilyDocument.FamilyManager,
                GetParameterName(deviceNumber, DeviceInstanceParameter.Designation), DeviceParameterGroup,
                ParameterTypeProxy.Text, true);
            var familyParameterName = RevitVersionResolver.AddFamilyParameter(FamilyDocument.FamilyManager,
                GetParameterName(deviceNumber, DeviceInstanceParameter.Name), DeviceParameterGroup,
                ParameterTypeProxy.Text, true);
            var familyParameterModel = RevitVersionResolver.AddFamilyParameter(FamilyDocument.FamilyManager,
                GetParameterName(deviceNumber, DeviceInstanceParameter.Model), DeviceParameterGroup,
                ParameterTypeProxy.Text, true);
            var familyParameterPartNr = RevitVersionResolver.AddFamilyParameter(FamilyDocument.FamilyManager,
                GetParameterName(deviceNumber, DeviceInstanceParameter.PartNr), DeviceParameterGroup,
                ParameterTypeProxy.Text, true);
            var familyParameterManufacturer = RevitVersionResolver.AddFamilyParameter(
                FamilyDocument.FamilyManager,
                GetParameterName(deviceNumber, DeviceInstanceParameter.Manufacturer), DeviceParameterGroup,
                ParameterTypeProxy.Text, true);
            var familyParameterUnit = RevitVersionResolver.AddFamilyParameter(FamilyDocument.FamilyManager,
                GetParameterName(deviceNumber, DeviceInstanceParameter.Unit), DeviceParameterGroup,
                ParameterTypeProxy.Text, true);
            var familyParameterMass = RevitVersionResolver.AddFamilyParameter(FamilyDocument.FamilyManager,
                GetParameterName(deviceNumber, DeviceInstanceParameter.Mass), DeviceParameterGroup,
                ParameterTypeProxy.Text, true);

            // The order of this list defines the order of the block after reordering.
            var familyParameters = new List<FamilyParameter>
            {
                groupNameParameter,
                isVisibleParameter,
                familyParameterDesignation,
                familyParameterName,
                familyParameterModel,
                familyParameterPartNr,
                familyParameterManufacturer,
                familyParameterUnit,
                familyParameterMass
            };
            // Each device starts hidden: the yes/no value 0 means No, and this parameter is linked
            // to the instance's visibility below.
            FamilyDocument.FamilyManager.Set(isVisibleParameter, 0);
            var subFamilyInstance = _subFamilyInstances.ElementAt(i);
            if (subFamilyInstance == null)
                throw new NullReferenceException("SubFamilyInstance is null");
            // Linking the built-in visibility parameter lets the yes/no value show or hide the
            // nested device.
            AssociateParameter(subFamilyInstance, BuiltInParameter.IS_VISIBLE_PARAM,
                isVisibleParameter);
            // Each field is pushed to a shared parameter of the nested instance; for example,
            // Model goes to Identity_Type and Mass to Common_Weight.
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Common_Designation.Guid,
                familyParameterDesignation);
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Identity_Name.Guid, familyParameterName);
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Identity_Type.Guid, familyParameterModel);
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Identity_PartNumber.Guid, familyParameterPartNr);
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Identity_Manufacturer.Guid,
                familyParameterManufacturer);
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Common_Unit.Guid, familyParameterUnit);
            AssociateParameter(subFamilyInstance, SytaDorSharedParameters.Common_Weight.Guid, familyParameterMass);

            return familyParameters;
        }

        /// <summary>
        /// Example: (3, Mass) gives "Device 3 - Mass"; (3, IsVisible) gives "Device 3", because a
        /// missing entry yields an empty name and no separator.
        /// </summary>
        public static string GetParameterName(int index, DeviceInstanceParameter parameter)
        {
            string name = Dictionary.ContainsKey(parameter) ? Dictionary[parameter] : string.Empty;
            string separator = string.IsNullOrEmpty(name) ? string.Empty : " - ";
            return $"{Device} {index}{separator}{name}";
        }

        /// <summary>
        /// Resolves the family parameter by the same GUID as the instance parameter, which suits
        /// shared parameters already added to the family.
        /// </summary>
        private void AssociateParameter(FamilyInstance familyInstance, Guid guidParameter)
        {
            FamilyParameter familyParameter = FamilyDocument.FamilyManager.get_Parameter(guidParameter);
            // A missing family parameter is logged as a warning and the association is skipped
            // instead of failing.
            if (familyParameter == null)
            {
                Logger.Warn($"Family {FamilyDocument.Title} has not parameter {guidParameter}");
                return;
            }

            AssociateParameter(familyInstance, guidParameter, familyParameter);
        }

        /// <summary>
        /// Links a parameter of the nested instance to a family parameter, so the instance takes
        /// its value from the family parameter.
        /// </summary>
        private void AssociateParameter(FamilyInstance familyInstance, Guid guidElementParameter,
            FamilyParameter familyParameter)
        {
            Parameter elementParameter = familyInstance.get_Parameter(guidElementParameter);
            if (elementParameter == null)
            {
                Logger.Warn(
                    $"Family Instance [{familyInstance.Id}] {familyInstance.Name} has not parameter {guidElementParameter}");
                return;
            }

            // Parameters that Revit reports as not associable are skipped without any warning.
            if (FamilyDocument.FamilyManager.CanElementParameterBeAssociated(elementParameter))
                FamilyDocument.FamilyManager.AssociateElementParameterToFamilyParameter(elementParameter,
                    familyParameter);
        }

        /// <summary>
        /// Built-in counterpart of the GUID overload: looks up a family parameter for the same
        /// built-in parameter.
        /// </summary>
        private void AssociateParameter(FamilyInstance familyInstance, BuiltInParameter builtInParameter)
        {
            FamilyParameter familyParameter = FamilyDocument.FamilyManager.get_Parameter(builtInParameter);
            if (familyParameter == null)
            {
                Logger.Warn($"Family {FamilyDocument.Title} has not parameter {builtInParameter}");
                return;
            }

            AssociateParameter(familyInstance, builtInParameter, familyParameter);
        }

        private void AssociateParameter(FamilyInstance familyInstance, BuiltInParameter builtInElementParameter,
            FamilyParameter familyParameter)
        {
            // Unlike the GUID overload, any exception from lookup or association is logged as an
            // error and swallowed, so one failed visibility link does not stop the remaining
            // devices.
            try
            {
                Parameter elementParameter = familyInstance.get_Parameter(builtInElementParameter);
                if (elementParameter == null)
                {
                    Logger.Warn(
                        $"Family Instance [{familyInstance.Id}] {familyInstance.Name} has not parameter {builtInElementParameter}");
                    return;
                }

                if (FamilyDocument.FamilyManager.CanElementParameterBeAssociated(elementParameter))
                    FamilyDocument.FamilyManager.AssociateElementParameterToFamilyParameter(elementParameter,
                        familyParameter);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Adds no geometry of its own; the set's content comes from the nested device instances.
        /// </summary>
        public override void AddGeometry()
        {
        }
    }
}
