namespace DraneDex.Model.Interfaces.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for a Revit ViewSheet / Design of Revit
    /// </summary>
    public interface ISheet : INewRevitElement
    {
        string Number { get; set; }

        /// <summary>
        /// Id of the element that owns this sheet.
        /// </summary>
        int OwnerId { get; set; }

        List<IRevitFamilyInstance> AnnotationInstances { get; }
    }
}
