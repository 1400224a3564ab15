/*
 * Orders Revit element ids by their integer values, lowest first.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DraneDex.Helpers.Revit.Comparers
{
    public class ElementIdComparer : IComparer<ElementId>
    {
        public int Compare(ElementId x, ElementId y) => x.IntegerValue.CompareTo(y.IntegerValue);
    }
}
