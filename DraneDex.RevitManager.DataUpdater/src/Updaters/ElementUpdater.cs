/*
 * Writes one property of a model element to the Revit element with the same id in the current
 * document, and does nothing when that element no longer exists.
 */
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Common;
using DraneDex.RevitData;
using Autodesk.Revit.DB;

namespace DraneDex.RevitManager.DataUpdater.Updaters
{
  class ElementUpdater
  {
    internal static void Update(IElement sytaDorElement, string propertyName)
    {
      var elementId = sytaDorElement.Id;

      var element = DocumentController.Document.GetElement(new ElementId(elementId));

      if (element == null)
        return;

      // Null when neither mapping table holds propertyName or the element lacks the parameter.
      var parameter = element.GetParameterByPropertyName(propertyName);

      new ParameterUpdater(sytaDorElement, element).SetParameter(parameter, propertyName, false);
    }
  }
}
