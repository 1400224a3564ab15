// Stand-in for Revit's API: ControlledApplication, the session as seen while an add-in starts.
namespace Autodesk.Revit.ApplicationServices
{
    public class ControlledApplication
    {
        public ControlledApplication(Application application)
        {
            VersionNumber = application.VersionNumber;
        }

        public string VersionNumber { get; }

        public LanguageType Language { get; set; } = LanguageType.English_USA;
    }
}
