/*
 * Contract for bringing Revit families into the model, either one family from a name and the
 * file's raw bytes, or the default sets for sheets, schedule reports and panel reports, each
 * returned as a list.
 */
using DraneDex.Model.Interfaces.Common;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IFamilyLoader
    {
        IRevitFamily LoadRevitFamily(string name, byte[] familyFile);
        List<IRevitFamily> LoadDefaultSheetFamilies();
        List<IRevitFamily> LoadDefaultScheduleReportFamilies();
        List<IRevitFamily> LoadDefaultPanelReportFamilies();
    }
}
