using Autodesk.Revit.DB;

namespace DraneDex.RevitData
{
    public partial class DocumentController
    {
        /// <summary>
        /// The element of the current document with this id as T; null when there is none, and an
        /// InvalidCastException when it is of another kind.
        /// </summary>
        public static T GetElementAs<T>(ElementId elementId) => (T)(object)GetElement(elementId);
    }
}
