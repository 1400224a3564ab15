namespace DraneDex.Model.Interfaces.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for a Revit ViewSheet / Design of Revit
    /// </summary>
    public interface ISheetReferences
    {
        List<int> SheetInstanceIds { get; }
    }
}
