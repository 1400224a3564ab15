/*
 * Removes one shared parameter element, identified by a fixed GUID, from the document if it
 * exists. All SharedParameterElement instances are collected and searched before the transaction
 * starts, since reading needs none. The transaction is committed even when nothing matched, and
 * then the document is left unchanged.
 */
using System.Linq;

namespace DraneDex.RevitManagers.SharedParameters.SharedParametersChecking
{
    public static class PatchDeleteConflictSharedParameters
    {
        public static void Execute(Autodesk.Revit.DB.Document doc)
        {
            using (Autodesk.Revit.DB.Transaction t = new Autodesk.Revit.DB.Transaction(doc, "Delete Shared ParametersRibbonPanel"))
            {
                var p = new Autodesk.Revit.DB.FilteredElementCollector(doc)
                                    .OfClass(typeof(Autodesk.Revit.DB.SharedParameterElement))
                                    .OfType<Autodesk.Revit.DB.SharedParameterElement>()
                                    .ToList();
                var elem = p.FirstOrDefault(n => n.GuidValue == new System.Guid("b8ec1923-a93c-48ed-99ed-ea15f335d109"));
                t.Start();
                if (elem != null && doc.GetElement(elem.Id) != null)
                    doc.Delete(elem.Id);
                t.Commit();
            }
        }
    }
}
