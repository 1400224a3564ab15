// Stand-in for Revit's API: Autodesk.Revit.Exceptions.OperationCanceledException, thrown when the
// user cancels an operation such as a pick (Esc).
namespace Autodesk.Revit.Exceptions
{
    public class OperationCanceledException : System.OperationCanceledException
    {
        public OperationCanceledException(string message) : base(message)
        {
        }
    }
}
