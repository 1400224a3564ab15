// Stand-in for Revit's API: Autodesk.Revit.Exceptions.InvalidOperationException.
namespace Autodesk.Revit.Exceptions
{
    /// <summary>
    /// Derives from System.InvalidOperationException here; in Revit it derives from
    /// Autodesk.Revit.Exceptions.ApplicationException.
    /// </summary>
    public class InvalidOperationException : System.InvalidOperationException
    {
        public InvalidOperationException(string message) : base(message)
        {
        }
    }
}
