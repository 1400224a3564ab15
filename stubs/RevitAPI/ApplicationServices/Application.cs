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

        // Opens a family file as a family document named after the file (no file format is read).
        public Document OpenDocumentFile(string fileName) =>
            System.IO.File.Exists(fileName)
                ? new Document(this, System.IO.Path.GetFileNameWithoutExtension(fileName), true) { PathName = fileName }
                : throw new System.IO.FileNotFoundException(fileName);

        // The add-in whose code is running (set by the host around an add-in's calls).
        public AddInId ActiveAddInId { get; set; }
    }
}
