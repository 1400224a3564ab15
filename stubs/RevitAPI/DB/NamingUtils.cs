// Stand-in for Revit's API: NamingUtils, the characters Revit refuses in names.
namespace Autodesk.Revit.DB
{
    public static class NamingUtils
    {
        public static bool IsValidName(string @string) =>
            !string.IsNullOrEmpty(@string) && @string.IndexOfAny(new[] { '\\', ':', '{', '}', '[', ']', '|', ';', '<', '>', '?', '`', '~' }) < 0;
    }
}
