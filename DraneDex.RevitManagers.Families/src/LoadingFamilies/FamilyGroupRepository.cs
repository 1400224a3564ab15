/*
 * Lists the bundled families as entries of group, family name and file getter, and turns them into
 * group loadings: one per distinct group, in the order each group first appears, each holding its
 * families in list order. The public method builds document-backed FamilyLoading objects. The
 * internal overload takes the per-family factory, so NonRevitFamilyGroupRepository can reuse the
 * same list with its own loading type. File bytes sit behind a function, so no family file is read
 * until a loading asks for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Resources.Revit.Families;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;

namespace DraneDex.RevitManagers.LoadingFamilies
{
    /// <summary>
    /// The families bundled in DraneDex.Resources.Revit.Families, by group, as the open document
    /// holds them (Revit mode). Groups whose families have no bundled file (circuit breakers,
    /// energy meters, switch disconnectors) are not listed.
    /// </summary>
    public class FamilyGroupRepository
    {
        /// <summary>
        /// A new list is built on each read, so no caller changes what the next one sees. Entries
        /// of one group need not be adjacent, because GroupBy gathers them wherever they appear.
        /// </summary>
        internal static List<(string Group, string Family, Func<byte[]> File)> BundledFamilies =>
            new List<(string Group, string Family, Func<byte[]> File)>
            {
                (FamilyGroups.AdditionalDevices, FamiliesElectrical.AD_SE_Acti9_iCT, () => FamiliesElectrical.AD_SE_Acti9_iCT_file),
                (FamilyGroups.Annotations, FamiliesElectrical.TracePathVisibility, () => FamiliesElectrical.TracePathVisibility_file),
                (FamilyGroups.CablesPower, FamiliesElectrical.Cable_Power_ВВГнгАLS, () => FamiliesElectrical.Cable_Power_ВВГнгАLS_file),
                (FamilyGroups.CablesPower, FamiliesElectrical.Cable_Power_ВВГнгАFRLS, () => FamiliesElectrical.Cable_Power_ВВГнгАFRLS_file),
                (FamilyGroups.CableTraces, FamiliesElectrical.Conduit_Bend, () => FamiliesElectrical.Conduit_Bend_file),
                (FamilyGroups.CableTraces, FamiliesElectrical.Conduit_Cross, () => FamiliesElectrical.Conduit_Cross_file),
                (FamilyGroups.CableTraces, FamiliesElectrical.Conduit_Tee, () => FamiliesElectrical.Conduit_Tee_file),
                (FamilyGroups.CableTraces, FamiliesElectrical.Conduit_Transition, () => FamiliesElectrical.Conduit_Transition_file),
                (FamilyGroups.Transformers, FamiliesElectrical.Default_Transformers, () => FamiliesElectrical.Default_Transformers_file),
                (FamilyGroups.Transformers, FamiliesElectrical.Default_Power_Source, () => FamiliesElectrical.Default_Power_Source_file),
                (FamilyGroups.Reports, FamiliesReports.Report_Schedule_Specification, () => FamiliesReports.Report_Schedule_Specification_file),
                (FamilyGroups.Reports, FamiliesReports.Report_Schedule_Cables, () => FamiliesReports.Report_Schedule_Cables_file),
                (FamilyGroups.Reports, FamiliesReports.Report_Scheme_PowerPanel_Header, () => FamiliesReports.Report_Scheme_PowerPanel_Header_file),
                (FamilyGroups.Reports, FamiliesReports.Report_Scheme_PowerPanel_Data, () => FamiliesReports.Report_Scheme_PowerPanel_Data_file),
                (FamilyGroups.TitleBlocks, FamiliesTitleBlocks.FirstSheetA3A, () => FamiliesTitleBlocks.FirstSheetA3A_file),
                (FamilyGroups.TitleBlocks, FamiliesTitleBlocks.NextSheetA3A, () => FamiliesTitleBlocks.NextSheetA3A_file),
            };

        public List<IGroupLoading> GetGroupLoadings() => GetGroupLoadings(n => new FamilyLoading(n.Family, n.File));

        /// <summary>
        /// Each entry becomes one IFamilyLoading through the factory, keeping the entries' order
        /// within its group. An empty list gives no groups.
        /// </summary>
        internal static List<IGroupLoading> GetGroupLoadings(Func<(string Group, string Family, Func<byte[]> File), IFamilyLoading> createFamilyLoading) =>
            BundledFamilies.GroupBy(n => n.Group)
                .Select(n => (IGroupLoading)new GroupLoading(n.Key, n.Select(createFamilyLoading).ToList()))
                .ToList();
    }
}
