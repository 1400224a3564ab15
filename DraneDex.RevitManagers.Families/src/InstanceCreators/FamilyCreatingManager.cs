/*
 * Finds, checks or creates the device-set family in a project document, and creates the device
 * family that the set nests. A loaded set family whose stored version differs from the expected
 * one is renamed, and a fresh set is created in its place. Both creators build from a generic
 * model template chosen by the running Revit version.
 */
using System;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Revit.Families;

namespace DraneDex.RevitManagers.Families.InstanceCreators
{
    public class FamilyCreatingManager
    {
        /// <summary>
        /// The result is discarded; the call only makes sure a current set family exists in the
        /// active document.
        /// </summary>
        public static void CreateDeviceInstancesSetFamily() => GetDeviceInstancesSetFamily(DocumentController.Document);

        public static Family GetDeviceInstancesSetFamily(Document document)
        {
            // Looks first by code function and standard name, then by code function alone.
            Family family =
                DocumentController.GetFamilyByCodeFunction(document, CodeFunction.DeviceInstancesSet,
                    FamiliesCommon.ElectricalEquipmentDevicesSet) ??
                DocumentController.GetFamilyByCodeFunction(document, CodeFunction.DeviceInstancesSet, null);
            if (family == null)
                return CreateDeviceInstancesSetFamily(document);
            FamilySymbol firstFamilySymbol = family.GetFirstFamilySymbol();
            string firstFamilySymbolVersion = firstFamilySymbol.get_Parameter(AdskCommonOptional.ADSK_Family_Version.Guid)
                ?.AsString();
            // A null or empty version also counts as outdated, so families without the version
            // parameter are replaced too.
            if (string.IsNullOrEmpty(firstFamilySymbolVersion) || firstFamilySymbolVersion != FamiliesCommon.ElectricalEquipmentDevicesSetVersion)
                return ReplaceFamily(document, family, firstFamilySymbolVersion);
            return family;
        }

        private static Family ReplaceFamily(Document document, Family family, string version)
        {
            // Renaming frees the standard name for the family created next; for example, version
            // "3" gives "<standard name> v.3".
            DocumentController.ExecuteTransaction(document, () => RenameFamily(family, version), TransactionNames.Rename);
            return CreateDeviceInstancesSetFamily(document);
        }

        private static void RenameFamily(Family family, string version) => family.Name =
            FamiliesCommon.ElectricalEquipmentDevicesSet + " v." + version;

        /// <summary>
        /// Called from DeviceInstancesSetFamilyCreator.AddSubFamilies with the set's family
        /// document.
        /// </summary>
        public static Family CreateDeviceInstanceFamily(Document document) =>
            new DeviceInstanceFamilyCreator(document, GetFamilyTemplate(), GetTemplateName()).Create(
                FamiliesCommon.ElectricalEquipmentDevice, true, BuiltInCategory.OST_ElectricalEquipment,
                PartType.OtherPanel);

        public static Family CreateDeviceInstancesSetFamily(Document document) =>
            new DeviceInstancesSetFamilyCreator(document, GetFamilyTemplate(), GetTemplateName()).Create(
                FamiliesCommon.ElectricalEquipmentDevicesSet, true, BuiltInCategory.OST_ElectricalEquipment,
                PartType.OtherPanel);

        private static byte[] GetFamilyTemplate()
        {
            var version = DocumentController.RevitVersionAsInt;
            switch (version)
            {
                case 2016:
                    return FamiliesTemplates.MetricGenericModel2016;
                case 2017:
                    return FamiliesTemplates.MetricGenericModel2017;
                case 2018:
                    return FamiliesTemplates.MetricGenericModel2018;
                case 2019:
                    return FamiliesTemplates.MetricGenericModel2019;
                // Versions after 2019 or before 2016 fall back to the 2019 template.
                default:
                    return FamiliesTemplates.MetricGenericModel2019;
            }
        }

        private static string GetTemplateName()
        {
            var version = DocumentController.RevitVersionAsInt;
            // Example: version 2018 gives "Template2018".
            return $"Template{version}";
        }
    }
}
