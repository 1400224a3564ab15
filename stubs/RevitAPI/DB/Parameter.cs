// Stand-in for Revit's API: Parameter, storing its value.
using System;

namespace Autodesk.Revit.DB
{
    public class Parameter
    {
        private object _value;

        public Parameter(Definition definition, StorageType storageType, ForgeTypeId unitTypeId = null)
        {
            Definition = definition;
            StorageType = storageType;
            UnitTypeId = unitTypeId ?? new ForgeTypeId();
        }

        public Definition Definition { get; }

        public StorageType StorageType { get; }

        public ForgeTypeId UnitTypeId { get; }

        public bool HasValue => _value != null;

        public bool IsReadOnly { get; set; }

        public bool IsShared => Definition is ExternalDefinition;

        public Guid GUID => (Definition as ExternalDefinition)?.GUID ?? throw new InvalidOperationException("The parameter is not shared.");

        public DisplayUnitType DisplayUnitType
        {
            get
            {
                foreach (DisplayUnitType displayUnitType in Enum.GetValues(typeof(DisplayUnitType)))
                    if (UnitUtils.GetUnitTypeId(displayUnitType) == UnitTypeId) return displayUnitType;
                return DisplayUnitType.DUT_UNDEFINED;
            }
        }

        public ForgeTypeId GetUnitTypeId() => UnitTypeId;

        public string AsString() => _value as string;

        public int AsInteger() => _value is int value ? value : 0;

        public double AsDouble() => _value is double value ? value : 0;

        public ElementId AsElementId() => _value as ElementId ?? ElementId.InvalidElementId;

        /// <summary>
        /// Gives the stored value's plain ToString, or null when there is none, unlike Revit, which
        /// formats the value as text in the document's display units.
        /// </summary>
        public string AsValueString() => _value?.ToString();

        public bool Set(string value) => Store(StorageType.String, value);

        public bool Set(int value) => Store(StorageType.Integer, value);

        public bool Set(double value) => Store(StorageType.Double, value);

        public bool Set(ElementId value) => Store(StorageType.ElementId, value);

        // Stand-in only: the element whose parameter this is (ParameterSet.Insert sets it).
        internal Element Element { get; set; }

        // A value set while the element's document has a transaction open is a change of that transaction.
        private bool Store(StorageType storageType, object value)
        {
            if (IsReadOnly || storageType != StorageType) return false;
            _value = value;
            Element?.Document?.NoteModified(Element, this);
            return true;
        }

        public ElementId Id => (Definition as InternalDefinition)?.Id ?? ElementId.InvalidElementId;
    }
}
