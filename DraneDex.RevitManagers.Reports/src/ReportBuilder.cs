using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Reports.Helpers;
using DraneDex.RevitManagers.Reports.ReportFactories;

namespace DraneDex.RevitManagers.Reports
{
    /// <summary>
    /// Lays a report out on sheets of its own: every sheet carries the sheet family, one header
    /// and as many data items as fit between the sheet's fields along the report's direction
    /// (down for schedules, right for panels). The factory supplies the rows and fills and binds
    /// each placed item.
    /// </summary>
    public class ReportBuilder<T> : IReportBuilder
    {
        protected readonly IReportDefinition ReportDefinition;
        private readonly ReportFactory<T> _reportFactory;

        public ReportBuilder(IReportDefinition reportDefinition)
        {
            ReportDefinition = reportDefinition;
            _reportFactory = CreateReportFactory(reportDefinition);
        }

        private static Document Document => DocumentController.Document;

        private static ReportFactory<T> CreateReportFactory(IReportDefinition reportDefinition)
        {
            object reportFactory;
            switch (reportDefinition.ReportType)
            {
                case ReportType.Schedule:
                    reportFactory = new ScheduleReportFactory(reportDefinition.Owner);
                    break;
                case ReportType.PowerPanelDistribution:
                    reportFactory = new PowerPanelReportFactory(reportDefinition.Owner);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(reportDefinition), reportDefinition.ReportType, null);
            }

            return reportFactory as ReportFactory<T> ?? throw new InvalidCastException($"{reportFactory.GetType().Name} does not build rows of {typeof(T).Name}");
        }

        /// <summary>
        /// A report already on sheets is deleted and laid out again. Returns null, with the
        /// reasons recorded in the report director, when a symbol or sheet is not chosen.
        /// </summary>
        public IReport CreateReport()
        {
            if (!CheckSymbols())
                return null;

            if (ReportDefinition.IsCreated)
                DeleteReport();

            var report = new Report(ReportDefinition);
            DocumentController.ExecuteTransaction(() =>
            {
                // A report without rows still gets its first sheet and header.
                var items = _reportFactory.GetReportItems();
                if (!items.Any())
                    CreateSheet(report);
                PlaceItems(report, items);
            }, TransactionNames.CreateElement);
            ReportDefinition.Report = report;
            return report;
        }

        /// <summary>
        /// Deletes the report's items and sheets and forgets the report.
        /// </summary>
        public void DeleteReport()
        {
            var report = ReportDefinition.Report;
            if (report == null)
                return;

            var ids = report.AllDataInstanceIds
                .Concat(report.SheetIdHeaderInstanceIds.Values)
                .Concat(report.SheetInstanceIds)
                .Select(n => new ElementId(n))
                .Where(n => Document.GetElement(n) != null)
                .ToList();
            // The sheets' own annotations (their title blocks) go with them.
            ids.AddRange(new FilteredElementCollector(Document).WhereElementIsNotElementType()
                .Where(n => report.SheetInstanceIds.Contains(n.OwnerViewId.IntegerValue) && !ids.Contains(n.Id))
                .Select(n => n.Id));
            DocumentController.ExecuteTransaction(() => Document.Delete(ids), TransactionNames.Delete);
            ReportDefinition.DeleteReport();
        }

        /// <summary>
        /// Fills the placed headers and items again from the owner; rows without an item get new
        /// ones after the last item (on new sheets when the last one is full), and the items of
        /// rows that are gone are deleted. A report not yet created is created.
        /// </summary>
        public void RefreshReport()
        {
            if (!ReportDefinition.IsCreated)
            {
                CreateReport();
                return;
            }

            var report = ReportDefinition.Report;
            DocumentController.ExecuteTransaction(() =>
            {
                var firstSheetId = report.SheetInstanceIds.FirstOrDefault();
                foreach (var header in report.SheetIdHeaderInstanceIds)
                {
                    if (Document.GetElement(new ElementId(header.Value)) is FamilyInstance headerInstance)
                        _reportFactory.SetHeaderParameters(headerInstance, header.Key == firstSheetId);
                }

                var newItems = new List<T>();
                foreach (var item in _reportFactory.GetReportItems())
                {
                    var dataInstances = _reportFactory.GetDataInstances(report, item).Where(n => n != null && n.IsValidObject).ToList();
                    if (!dataInstances.Any())
                        newItems.Add(item);
                    foreach (var dataInstance in dataInstances)
                        FillDataInstance(dataInstance, item, Document.GetElement(dataInstance.OwnerViewId) as ViewSheet);
                }

                _reportFactory.RemoveExcess();
                PlaceItems(report, newItems);
            }, TransactionNames.Refresh);
        }

        public void SetReportSymbols(IReportDefinition settingReportDefinition)
        {
            _reportFactory.SetReportSymbols(ReportDefinition, settingReportDefinition);
        }

        /// <summary>
        /// Each missing choice is recorded as a report error for the user.
        /// </summary>
        private bool CheckSymbols()
        {
            var errors = new List<ReportError>();
            if (GetFamilySymbol(ReportDefinition.HeaderSymbol) == null) errors.Add(ReportError.NotSelectedHeaderSymbol);
            if (GetFamilySymbol(ReportDefinition.DataSymbol) == null) errors.Add(ReportError.NotSelectedDataSymbol);
            if (GetFamilySymbol(ReportDefinition.FirstSheetSymbol) == null) errors.Add(ReportError.NotSelectedFirstSheet);
            if (GetFamilySymbol(ReportDefinition.NextSheetSymbol) == null) errors.Add(ReportError.NotSelectedNextSheet);
            errors.ForEach(n => SytaDorController.ReportDirector.AddReportError(ReportDefinition, n));
            return !errors.Any();
        }

        private static FamilySymbol GetFamilySymbol(IRevitSymbol revitSymbol)
        {
            return revitSymbol == null ? null : Document.GetElement(new ElementId(revitSymbol.Id)) as FamilySymbol;
        }

        /// <summary>
        /// Places the rows one after another, starting after the last item of the report's last
        /// sheet, and opens a new sheet (with its header) when the next row does not fit.
        /// </summary>
        private void PlaceItems(IReport report, IList<T> items)
        {
            if (!items.Any())
                return;

            var sheet = report.SheetInstanceIds.Select(n => Document.GetElement(new ElementId(n))).OfType<ViewSheet>().LastOrDefault();
            var position = sheet == null ? 0 : GetEndPosition(report, sheet);
            foreach (var item in items)
            {
                if (sheet != null)
                {
                    var dataInstance = PlaceDataInstance(report, sheet, item, position);
                    var size = GetSize(dataInstance);
                    if (Fits(sheet, report, position, size) || IsEmptySheet(report, sheet))
                    {
                        AddDataInstance(report, sheet, dataInstance);
                        position += size;
                        continue;
                    }

                    Document.Delete(dataInstance.Id);
                }

                sheet = CreateSheet(report);
                position = GetStartPosition(report, sheet);
                var newDataInstance = PlaceDataInstance(report, sheet, item, position);
                AddDataInstance(report, sheet, newDataInstance);
                position += GetSize(newDataInstance);
            }
        }

        private FamilyInstance PlaceDataInstance(IReport report, ViewSheet sheet, T item, double position)
        {
            var dataSymbol = GetFamilySymbol(ReportDefinition.DataSymbol);
            var dataInstance = Document.Create.NewFamilyInstance(GetPoint(report, sheet, position), dataSymbol, sheet);
            _reportFactory.BindDataToSource(ReportDefinition.ReportType, dataInstance, item);
            FillDataInstance(dataInstance, item, sheet);
            return dataInstance;
        }

        /// <summary>
        /// The row kind picks how the item is filled; a measured size larger than the family's
        /// becomes the item's own size.
        /// </summary>
        private void FillDataInstance(FamilyInstance dataInstance, T item, ViewSheet sheet)
        {
            var reportDataType = _reportFactory.IsGroupHeader(item) ? ReportDataType.GroupHeader
                : _reportFactory.IsEmpty(item) ? ReportDataType.Empty
                : ReportDataType.Data;
            _reportFactory.SetDataParameters(dataInstance, item, reportDataType);

            var size = sheet == null ? double.NaN : _reportFactory.GetItemSize(dataInstance, sheet);
            if (!double.IsNaN(size))
                _reportFactory.SetItemSize(dataInstance, size);
        }

        private static void AddDataInstance(IReport report, ViewSheet sheet, FamilyInstance dataInstance)
        {
            report.AddDataInstanceId(sheet.Id.IntegerValue, dataInstance.Id.IntegerValue);
        }

        /// <summary>
        /// The first sheet of a report takes the first-sheet family and fields, later ones the
        /// next-sheet family. The sheet is named after the report and owned by its element.
        /// </summary>
        private ViewSheet CreateSheet(IReport report)
        {
            var isFirstSheet = !report.SheetInstanceIds.Any();
            var sheetSymbol = GetFamilySymbol(isFirstSheet ? ReportDefinition.FirstSheetSymbol : ReportDefinition.NextSheetSymbol);
            var sheet = ViewSheet.Create(Document, sheetSymbol.Id);
            sheet.Name = report.SheetInstanceIds.Count == 0 ? ReportDefinition.Title : $"{ReportDefinition.Title} ({report.SheetInstanceIds.Count + 1})";
            sheet.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.Set(ReportDefinition.Owner.Id.ToString());
            report.AddSheetInstanceId(sheet.Id.IntegerValue);

            var headerInstance = Document.Create.NewFamilyInstance(GetPoint(report, sheet, 0), GetFamilySymbol(ReportDefinition.HeaderSymbol), sheet);
            _reportFactory.BindHeaderToSource(ReportDefinition.ReportType, headerInstance, ReportDefinition.Owner);
            _reportFactory.SetHeaderParameters(headerInstance, isFirstSheet);
            report.AddHeaderInstanceId(sheet.Id.IntegerValue, headerInstance.Id.IntegerValue);
            return sheet;
        }

        private ISize GetFields(IReport report, ViewSheet sheet)
        {
            return report.SheetInstanceIds.FirstOrDefault() == sheet.Id.IntegerValue ? ReportDefinition.FirstSheetFields : ReportDefinition.NextSheetFields;
        }

        /// <summary>
        /// The header sits in the corner inside the fields (top left); positions along the
        /// direction are measured from there.
        /// </summary>
        private XYZ GetPoint(IReport report, ViewSheet sheet, double position)
        {
            var fields = GetFields(report, sheet);
            var top = GetSheetSize(sheet, BuiltInParameter.SHEET_HEIGHT) - (fields?.TopFeet ?? 0);
            var left = fields?.LeftFeet ?? 0;
            switch (ReportDefinition.Direction)
            {
                case Direction.Down:
                    return new XYZ(left, top - position, 0);
                case Direction.Right:
                    return new XYZ(left + position, top, 0);
                default:
                    throw new ArgumentOutOfRangeException(nameof(ReportDefinition.Direction), ReportDefinition.Direction, null);
            }
        }

        private double GetStartPosition(IReport report, ViewSheet sheet)
        {
            return report.SheetIdHeaderInstanceIds.TryGetValue(sheet.Id.IntegerValue, out var headerId) &&
                   Document.GetElement(new ElementId(headerId)) is FamilyInstance headerInstance
                ? GetSize(headerInstance)
                : 0;
        }

        /// <summary>
        /// Just after the sheet's last item, or after its header when it holds none.
        /// </summary>
        private double GetEndPosition(IReport report, ViewSheet sheet)
        {
            var origin = GetPoint(report, sheet, 0);
            var dataInstances = report.SheetIdDataInstanceIds.TryGetValue(sheet.Id.IntegerValue, out var ids)
                ? ids.Select(n => Document.GetElement(new ElementId(n))).OfType<FamilyInstance>().ToList()
                : new List<FamilyInstance>();
            if (!dataInstances.Any())
                return GetStartPosition(report, sheet);

            return dataInstances.Max(n =>
            {
                var point = ((LocationPoint)n.Location).Point;
                var position = ReportDefinition.Direction == Direction.Down ? origin.Y - point.Y : point.X - origin.X;
                return position + GetSize(n);
            });
        }

        /// <summary>
        /// An item fits while it ends inside the sheet's fields; a sheet without a size takes
        /// every item.
        /// </summary>
        private bool Fits(ViewSheet sheet, IReport report, double position, double size)
        {
            var fields = GetFields(report, sheet);
            var length = ReportDefinition.Direction == Direction.Down
                ? GetSheetSize(sheet, BuiltInParameter.SHEET_HEIGHT) - (fields?.TopFeet ?? 0) - (fields?.BottomFeet ?? 0)
                : GetSheetSize(sheet, BuiltInParameter.SHEET_WIDTH) - (fields?.LeftFeet ?? 0) - (fields?.RightFeet ?? 0);
            return length <= 0 || position + size <= length + 1e-9;
        }

        private static bool IsEmptySheet(IReport report, ViewSheet sheet)
        {
            return !report.SheetIdDataInstanceIds.TryGetValue(sheet.Id.IntegerValue, out var ids) || !ids.Any();
        }

        /// <summary>
        /// The sheet's width or height from the type of its title block; 0 when not known.
        /// </summary>
        private static double GetSheetSize(ViewSheet sheet, BuiltInParameter builtInParameter)
        {
            var titleBlock = new FilteredElementCollector(Document).OfCategory(BuiltInCategory.OST_TitleBlocks).OfType<FamilyInstance>()
                .FirstOrDefault(n => n.OwnerViewId == sheet.Id);
            return titleBlock?.Symbol?.get_Parameter(builtInParameter)?.AsDouble() ?? 0;
        }

        /// <summary>
        /// An item's own size along the direction when it has one, else its family's.
        /// </summary>
        private double GetSize(FamilyInstance familyInstance)
        {
            var ownSize = familyInstance.LookupParameter(ReportHelper.GetSizeParameterName(ReportDefinition.Direction));
            return ownSize != null && ownSize.AsDouble() > 0 ? ownSize.AsDouble() : ReportHelper.GetReportItemSize(familyInstance, ReportDefinition.Direction);
        }
    }
}
