// Stand-in for Revit's API: FamilyParameter, a parameter of a family document.
using System;

namespace Autodesk.Revit.DB
{
    public class FamilyParameter
    {
        internal FamilyParameter(Definition definition, bool isInstance)
        {
            Definition = definition;
            IsInstance = isInstance;
        }

        public Definition Definition { get; internal set; }

        public bool IsInstance { get; internal set; }

        public string Formula { get; internal set; }

        public bool IsShared => Definition is ExternalDefinition;

        public Guid GUID => (Definition as ExternalDefinition)?.GUID ?? throw new InvalidOperationException("The parameter is not shared.");

        // Stand-in only: how a value of this parameter is stored, from its type (text when the type is not known).
        internal StorageType StorageType => GetStorageType(Definition);

        internal static StorageType GetStorageType(Definition definition) =>
            definition.ParameterType == ParameterType.YesNo || definition.ParameterType == ParameterType.Integer ? StorageType.Integer
            : definition.ParameterType == ParameterType.Text || definition.ParameterType == ParameterType.Invalid ? StorageType.String
            : StorageType.Double;
    }
}
