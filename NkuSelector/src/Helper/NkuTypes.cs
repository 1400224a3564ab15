/*
 * Holds the catalogue's enclosure series names as public string constants, one per series, so that
 * code comparing or showing a frame's series by name uses one shared spelling.
 */
namespace NkuSelector.Helper
{
    /// <summary>
    /// Enclosure series of the catalogue frames
    /// </summary>
    public static class NkuTypes
    {
        public const string SE_Prisma_Plus_P = "Zallanex Electric Prisma Plus P";
        public const string SE_Prisma_Plus_G = "Zallanex Electric Prisma Plus G";
        public const string SE_Prisma_Pack = "Zallanex Electric Prisma Pack";
        public const string SE_Pragma = "Zallanex Electric Pragma";
        public const string SE_Pragma_Mini = "Zallanex Electric Mini Pragma";
    }
}
