// Stand-in for Revit's API: ElementId, an element's integer id compared by value.
using System;

namespace Autodesk.Revit.DB
{
    public class ElementId : IComparable<ElementId>, IEquatable<ElementId>
    {
        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public ElementId(BuiltInParameter parameterId) : this((int)parameterId)
        {
        }

        public ElementId(BuiltInCategory categoryId) : this((int)categoryId)
        {
        }

        public static ElementId InvalidElementId => new ElementId(-1);

        public int IntegerValue { get; }

        public int CompareTo(ElementId other) => IntegerValue.CompareTo(other.IntegerValue);

        public bool Equals(ElementId other) => other is object && other.IntegerValue == IntegerValue;

        public override bool Equals(object obj) => Equals(obj as ElementId);

        public override int GetHashCode() => IntegerValue;

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(ElementId a, ElementId b) => !(a == b);

        public override string ToString() => IntegerValue.ToString();

        public int Compare(ElementId id) => CompareTo(id);
    }
}
