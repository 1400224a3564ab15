// Stand-in for Revit's API: FamilySizeTableColumn, a column of a size table named by its header ("Name##LENGTH##MILLIMETERS" gives "Name").
namespace Autodesk.Revit.DB
{
    public class FamilySizeTableColumn
    {
        internal FamilySizeTableColumn(string header)
        {
            Name = header.Split(new[] { "##" }, System.StringSplitOptions.None)[0];
        }

        public string Name { get; }
    }
}
