// Stand-in for Revit's API: ForgeTypeId, an identifier compared by its TypeId string.
namespace Autodesk.Revit.DB
{
    public class ForgeTypeId
    {
        public ForgeTypeId() : this("")
        {
        }

        public ForgeTypeId(string typeId)
        {
            TypeId = typeId;
        }

        public string TypeId { get; }

        public bool Empty() => TypeId.Length == 0;

        public override bool Equals(object obj) => obj is ForgeTypeId other && other.TypeId == TypeId;

        public override int GetHashCode() => TypeId.GetHashCode();

        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => Equals(a, b);

        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !Equals(a, b);

        public override string ToString() => TypeId;
    }
}
