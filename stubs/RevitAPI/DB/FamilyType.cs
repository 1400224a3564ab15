// Stand-in for Revit's API: FamilyType, a type of a family document with the parameter values set for it.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilyType
    {
        internal FamilyType(string name)
        {
            Name = name;
        }

        public string Name { get; internal set; }

        internal Dictionary<FamilyParameter, object> Values { get; } = new Dictionary<FamilyParameter, object>();

        public string AsString(FamilyParameter familyParameter) => Values.TryGetValue(familyParameter, out var value) ? value as string : null;
    }
}
