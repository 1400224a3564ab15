/*
 * A drawing sheet element with a settable number and owner id, and a list of annotation instances
 * that starts empty and is filled by callers.
 */
using System.Collections.Generic;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Revit
{
    /// <summary>
    /// A drawing sheet; OwnerId is -1 when no report owns it.
    /// </summary>
    public class Sheet : Element, ISheet
    {
        public Sheet(int id, string name, string number, int ownerId) : base(id, name)
        {
            Number = number;
            // The owner id is stored as given, with no range check.
            OwnerId = ownerId;
            AnnotationInstances = new List<IRevitFamilyInstance>();
        }

        public string Number { get; set; }
        public int OwnerId { get; set; }
        public List<IRevitFamilyInstance> AnnotationInstances { get; }
    }
}
