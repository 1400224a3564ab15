// Stand-in for Revit's API: ChangeType of an updater trigger (any change, addition, deletion or one parameter).
namespace Autodesk.Revit.DB
{
    public class ChangeType
    {
        internal ChangeType(string kind, object parameter = null)
        {
            Kind = kind;
            Parameter = parameter;
        }

        internal string Kind { get; }

        internal object Parameter { get; }
    }
}
