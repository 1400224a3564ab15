// Stand-in for Revit's API: IExternalApplication, an add-in Revit starts and shuts down.
namespace Autodesk.Revit.UI
{
    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }
}
