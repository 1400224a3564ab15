/*
 * Loads families from in-memory file bytes into the active document and wraps them as IRevitFamily
 * records. The public single-family methods run FamilyHelper.LoadFamilyFromResource inside one
 * named transaction and call TranslateFamily after it returns. The default-set methods group two
 * such loads in a transaction group and collect the results. Each family loaded through the
 * private helper is also registered in SytaDorController.RevitFamiliesData.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Revit.Families;
using Document = Autodesk.Revit.DB.Document;

namespace DraneDex.RevitManagers.Families;
public class FamilyLoader : IFamilyLoader
{
    #region Fields



    #endregion



    #region IFamilyLoader



    public IRevitFamily LoadRevitFamily(string name, byte[] familyFile)
    {
        // Both locals are assigned inside the lambda and read after ExecuteTransaction returns, so
        // they stay null if the lambda does not run.
        IRevitFamily revitFamily = null;
        Family family = null;

        DocumentController.ExecuteTransaction(() =>
        {
            family = FamilyHelper.LoadFamilyFromResource(DocumentController.Document, familyFile, name);
            revitFamily = new RevitFamily(family.Id.IntegerValue, name);
        }, TransactionNames.LoadFamily);

        // TranslateFamily runs after ExecuteTransaction returns, outside the lambda, on the family
        // that was loaded inside it.
        FamilyHelper.TranslateFamily(family);
        return revitFamily;
    }

    public Family LoadFamily(string name, byte[] familyFile)
    {
        Family family = null;

        DocumentController.ExecuteTransaction(() =>
        {
            family = FamilyHelper.LoadFamilyFromResource(DocumentController.Document, familyFile, name);
        }, TransactionNames.LoadFamily);

        FamilyHelper.TranslateFamily(family);
        return family;
    }

    /// <summary>
    /// Loads the first-sheet and next-sheet title block families in one transaction group. The list
    /// keeps call order and omits any load that yields null, so it holds at most two entries.
    /// </summary>
    public List<IRevitFamily> LoadDefaultSheetFamilies()
    {
        List<IRevitFamily> revitFamilies = new List<IRevitFamily>();

        DocumentController.ExecuteTransactionGroup(() =>
        {
            LoadRevitFamily(revitFamilies, FamiliesTitleBlocks.FirstSheetA3A, FamiliesTitleBlocks.FirstSheetA3A_file);
            LoadRevitFamily(revitFamilies, FamiliesTitleBlocks.NextSheetA3A, FamiliesTitleBlocks.NextSheetA3A_file);
        }, TransactionNames.LoadFamilies);

        return revitFamilies;
    }

    public List<IRevitFamily> LoadDefaultScheduleReportFamilies()
    {
        List<IRevitFamily> revitFamilies = new List<IRevitFamily>();

        DocumentController.ExecuteTransactionGroup(() =>
        {
            LoadRevitFamily(revitFamilies, FamiliesReports.Report_Schedule_Specification, FamiliesReports.Report_Schedule_Specification_file);
            LoadRevitFamily(revitFamilies, FamiliesReports.Report_Schedule_Cables, FamiliesReports.Report_Schedule_Cables_file);
        }, TransactionNames.LoadFamilies);

        return revitFamilies;
    }

    public List<IRevitFamily> LoadDefaultPanelReportFamilies()
    {
        List<IRevitFamily> revitFamilies = new List<IRevitFamily>();

        DocumentController.ExecuteTransactionGroup(() =>
        {
            LoadRevitFamily(revitFamilies, FamiliesReports.Report_Scheme_PowerPanel_Header, FamiliesReports.Report_Scheme_PowerPanel_Header_file);
            LoadRevitFamily(revitFamilies, FamiliesReports.Report_Scheme_PowerPanel_Data, FamiliesReports.Report_Scheme_PowerPanel_Data_file);
        }, TransactionNames.LoadFamilies);

        return revitFamilies;
    }

    #endregion



    #region Other methods

    private void LoadRevitFamily(List<IRevitFamily> revitFamilies, string name, byte[] familyFile)
    {
        // Calls the two-argument public overload. The property pattern skips a null result, so
        // neither the list nor the shared families data receives a null entry.
        if (!(LoadRevitFamily(name, familyFile) is { } revitFamily)) return;
        revitFamilies.Add(revitFamily);

        SytaDorController.RevitFamiliesData.AddRevitFamily(revitFamily);
    }

    #endregion
}
