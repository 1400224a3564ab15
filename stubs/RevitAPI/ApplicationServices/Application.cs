// Stand-in for Revit's API: Application, the running Revit session.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public Application(string versionNumber)
        {
            VersionNumber = versionNumber;
        }

        public string VersionNumber { get; }

        public Creation.Application Create { get; } = new Creation.Application();

        public string SharedParametersFilename { get; set; } = "";

        public Document NewFamilyDocument(string templateFileName) =>
            new Document(this, System.IO.Path.GetFileNameWithoutExtension(templateFileName), true);

        public DefinitionFile OpenSharedParameterFile() => DefinitionFile.Open(SharedParametersFilename);
    }
}
