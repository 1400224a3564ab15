// Stand-in for Revit's API: IExternalEventHandler, the work an ExternalEvent runs in API context.
namespace Autodesk.Revit.UI
{
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);

        string GetName();
    }
}
