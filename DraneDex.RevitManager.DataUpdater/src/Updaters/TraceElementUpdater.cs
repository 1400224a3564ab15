/*
 * Writes one property of a trace element into the matching parameter of its Revit element: it
 * finds the element by the trace element's id, looks up the parameter mapped to the property name,
 * and hands both to a ParameterUpdater; nothing happens if no element has that id.
 */
using Autodesk.Revit.DB;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using ElementId = Autodesk.Revit.DB.ElementId;

namespace DraneDex.RevitManager.DataUpdater.Updaters
{
    public class TraceElementUpdater
    {
        public static void Update(ITraceElement traceElement, string propertyName, bool isInternalUnit = true)
        {
            int id = traceElement.Id;
            Element element = DocumentController.Document.GetElement(new ElementId(id));
            if (element == null) return;

            Parameter parameter = ParametersOfPropertyNames.GetParameterByPropertyName(element, propertyName);

            ParameterUpdater parameterUpdater = new ParameterUpdater(traceElement, element);
            parameterUpdater.SetParameter(parameter, propertyName, isInternalUnit);
        }
    }
}
