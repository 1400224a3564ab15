using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DraneDex.Helpers.Revit.Comparers
{
    /// <summary>
    /// Elements are the same when their ids are.
    /// </summary>
    public class ElementComparer : IEqualityComparer<Element>
    {
        public bool Equals(Element x, Element y) => x?.Id.IntegerValue == y?.Id.IntegerValue;

        public int GetHashCode(Element obj) => obj.Id.IntegerValue;
    }
}
