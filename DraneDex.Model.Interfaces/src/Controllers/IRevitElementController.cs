namespace DraneDex.Model.Interfaces.Controllers
{
    /// <summary>
    /// Service class for the Revit document that allows you to get the element name.
    /// </summary>
    public interface IRevitElementController
    {
        /// <summary>
        /// Get the element name.
        /// </summary>
        /// <param name="id">Revit element id.</param>
        /// <returns>Revit element name.</returns>
        string GetElementName(int id);

        /// <summary>
        /// Get the sheet number and name name.
        /// </summary>
        /// <param name="id">Revit element id.</param>
        /// <returns>Revit element number - name.</returns>
        string GetSheetNumberName(int id);
    }
}
