// Stand-in for Revit's API: FamilyType, a type of a family document.
namespace Autodesk.Revit.DB
{
    public class FamilyType
    {
        internal FamilyType(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
