/*
 * Drives ReportDirector against a Document built directly in the test. A panel report is created,
 * refreshed and deleted, and a schedule report is created and refreshed, with sheet counts, item
 * positions and parameter values checked after each step. AddTitleBlock fixes the sheet size and
 * AddAnnotationFamily the width or height of each header and data item, so the expected
 * coordinates are simple multiples of those sizes. Both tests call DocumentController.Create and
 * ElectricalManager.Check before building reports. Check binds Id_Owner to sheets and generic
 * annotations, so that parameter can then be read from them.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common.Families;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Reports;
using DraneDex.RevitManagers.Schedules;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.Tests.Engine;
using NUnit.Framework;

namespace DraneDex.Tests.RevitManagers
{
    /// <summary>
    /// 031's ReportDirector on a stand-in document: a panel's report laid out on its own sheets
    /// (header, then one column a circuit, a new sheet when the title block is full), refreshed
    /// after its circuits change, and deleted; a schedule's report, one row a schedule line.
    /// </summary>
    [TestFixture]
    public class ReportDirectorTests
    {
        [Test]
        public void PanelReportIsLaidOutOnSheetsRefreshedAfterCircuitsChangeAndDeleted()
        {
            // Points the devices database at its default connection, turns Revit mode off and
            // creates the shared SytaDorController with non-Revit controllers before any network
            // or document exists. The error check below reads report errors through
            // SytaDorController.ReportDirector.
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;
            using var devicesController = new DevicesController();
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), devicesController, nameof(ReportDirectorTests));
            try
            {
                var network = new TestNetwork();
                var document = new Document(new Application("2022"), "Project");
                DocumentController.Create(document);
                ElectricalManager.Check(document);
                // The sheet is 0.35 wide and 0.3 high, and the header and data items are 0.1 wide
                // each. Their first text parameter is not "Height", so AddAnnotationFamily makes
                // Width their size parameter.
                var sheetSymbol = AddTitleBlock(document, 0.35, 0.3);
                var headerSymbol = AddAnnotationFamily(document, "Report_Header", 0.1, ParametersAnnotation.PanelName);
                var dataSymbol = AddAnnotationFamily(document, "Report_Data", 0.1, ParametersAnnotation.Designation);
                var definition = new ReportDefinition(network.P2, ReportType.PowerPanelDistribution, Direction.Right)
                {
                    HeaderSymbol = Symbol(headerSymbol), DataSymbol = Symbol(dataSymbol), FirstSheetSymbol = Symbol(sheetSymbol), NextSheetSymbol = Symbol(sheetSymbol)
                };
                // Set before the report is created so the data item can be seen to copy it; it is
                // changed again before the refresh to check that the new value is copied too.
                network.C1.CircuitDesignation = "L1";
                var director = new ReportDirector();

                // Without a next-sheet family nothing is built and the reason is kept for the user.
                var incomplete = new ReportDefinition(network.P2, ReportType.PowerPanelDistribution, Direction.Right) { HeaderSymbol = Symbol(headerSymbol), DataSymbol = Symbol(dataSymbol), FirstSheetSymbol = Symbol(sheetSymbol) };
                director.CreateReport(incomplete);
                Assert.That(incomplete.IsCreated, Is.False);
                // Errors are read through SytaDorController.ReportDirector rather than the local
                // director, keyed by the definition object. EquivalentTo means
                // NotSelectedNextSheet is the only error recorded.
                Assert.That(SytaDorController.ReportDirector.ReportErrors[incomplete], Is.EquivalentTo(new[] { ReportError.NotSelectedNextSheet }));
                // Not a single sheet exists, so the failed attempt left nothing behind in the
                // document.
                Assert.That(new FilteredElementCollector(document).OfClass(typeof(ViewSheet)).ToElements(), Is.Empty);

                director.CreateReport(definition);

                var report = definition.Report;
                // Two sheets are made. With the header at x 0 and each circuit column 0.1 wide, C1
                // sits at 0.1 and C2 at 0.2, while C3 at 0.3 would end at 0.4, past the 0.35 sheet
                // width.
                Assert.That(report.SheetInstanceIds, Has.Count.EqualTo(2));
                var sheets = report.SheetInstanceIds.Select(n => (ViewSheet)document.GetElement(new ElementId(n))).ToList();
                // Each sheet's Id_Owner holds "2", the owner id of the reported panel. This lookup
                // works only because Check bound Id_Owner to sheets.
                Assert.That(sheets.Select(n => n.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid).AsString()), Is.All.EqualTo("2"));
                // Header at 0, C1 and C2 after it on the first sheet; C3 no longer fits and opens the second.
                Assert.That(report.SheetIdDataInstanceIds[sheets[0].Id.IntegerValue].Select(X), Is.EqualTo(new[] { 0.1, 0.2 }).Within(1e-9));
                // Circuit columns on the second sheet again start at 0.1, one header width in from
                // the edge.
                Assert.That(report.SheetIdDataInstanceIds[sheets[1].Id.IntegerValue].Select(X), Is.EqualTo(new[] { 0.1 }).Within(1e-9));
                Assert.That(Instance(report.SheetIdHeaderInstanceIds[sheets[0].Id.IntegerValue]).LookupParameter(ParametersAnnotation.PanelName).AsString(), Is.EqualTo("P2"));
                // AllDataInstanceIds runs across both sheets in circuit order, and each item's
                // Id_Owner is its circuit's id.
                Assert.That(report.AllDataInstanceIds.Select(n => Instance(n).get_Parameter(SytaDorSharedParameters.Id_Owner.Guid).AsString()),
                    Is.EqualTo(new[] { "201", "202", "203" }));
                // Held as an element so that, after the refresh, this same instance can be checked
                // for the new designation.
                var c1Item = Instance(report.AllDataInstanceIds[0]);
                Assert.That(c1Item.LookupParameter(ParametersAnnotation.Designation).AsString(), Is.EqualTo("L1"));

                network.C1.CircuitDesignation = "L1-lights";
                // A fourth circuit with id 204 is added to P2 after creation. The first sheet is
                // already full, so the refresh places it beside C3 on the second sheet at 0.2.
                var c4 = ElectricalElementCreator.CreatePowerElectricalCircuit(204, PhasesNumber.One, 230);
                network.P2.AddElectricalCircuit(c4);
                director.RefreshReport(definition);

                Assert.That(c1Item.LookupParameter(ParametersAnnotation.Designation).AsString(), Is.EqualTo("L1-lights"));
                Assert.That(report.SheetIdDataInstanceIds[sheets[1].Id.IntegerValue].Select(X), Is.EqualTo(new[] { 0.1, 0.2 }).Within(1e-9));
                Assert.That(Instance(report.AllDataInstanceIds.Last()).get_Parameter(SytaDorSharedParameters.Id_Owner.Guid).AsString(), Is.EqualTo("204"));

                // Ids of every data item and sheet are gathered while the report still exists, so
                // it can be checked afterwards that each one was removed from the document.
                var reportElementIds = report.AllDataInstanceIds.Concat(report.SheetInstanceIds).ToList();
                director.DeleteReport(definition);
                Assert.That(definition.IsCreated, Is.False);
                Assert.That(reportElementIds.Select(n => document.GetElement(new ElementId(n))), Is.All.Null);
                // The title block instances placed on the sheets are gone as well, not only the
                // sheets themselves.
                Assert.That(new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_TitleBlocks).ToElements(), Is.Empty);

                // Local functions may be declared after the asserts that use them; X reads the x
                // of an item's placement point.
                double X(int id) => ((LocationPoint)Instance(id).Location).Point.X;
                FamilyInstance Instance(int id) => (FamilyInstance)document.GetElement(new ElementId(id));
            }
            finally
            {
                // Tears down ElectricalData even when an assertion above fails.
                ElectricalData.Destroy();
            }
        }

        [Test]
        public void ScheduleReportShowsTheScheduleLinesRowByRowAndDropsTheRowsThatAreGone()
        {
            var document = new Document(new Application("2022"), "Project");
            DocumentController.Create(document);
            ElectricalManager.Check(document);
            // Two headings and three body rows; only the Level 1 row has an empty Count cell.
            var viewSchedule = document.AddElement(new ViewSchedule { Name = "Panels" });
            viewSchedule.ColumnHeadings.Add("Name");
            viewSchedule.ColumnHeadings.Add("Count");
            viewSchedule.Rows.Add(new List<string> { "Level 1", "" });
            viewSchedule.Rows.Add(new List<string> { "P1", "2" });
            viewSchedule.Rows.Add(new List<string> { "P2", "1" });
            // The sheet is 0.4 wide but only 0.1 high, and header and data items are 0.02 high
            // each. Naming "Height" first makes Height the size parameter.
            var sheetSymbol = AddTitleBlock(document, 0.4, 0.1);
            var headerSymbol = AddAnnotationFamily(document, "Report_Header", 0.02, "Height");
            var dataSymbol = AddAnnotationFamily(document, "Report_Data", 0.02, "Height", "Data 1", "Data 2");
            // GroupHeader is added to the data family after it has been loaded, by editing the
            // family through the project document; the report sets it on each item.
            document.EditFamily(dataSymbol.Family).FamilyManager.AddParameter(ParametersAnnotation.GroupHeader, BuiltInParameterGroup.PG_TEXT, ParameterType.YesNo, true);
            var definition = new ReportDefinition(new Schedule(viewSchedule.Id.IntegerValue, viewSchedule.Name), ReportType.Schedule, Direction.Down)
            {
                HeaderSymbol = Symbol(headerSymbol), DataSymbol = Symbol(dataSymbol), FirstSheetSymbol = Symbol(sheetSymbol), NextSheetSymbol = Symbol(sheetSymbol)
            };
            var director = new ReportDirector();

            director.CreateReport(definition);

            var items = definition.Report.AllDataInstanceIds.Select(n => (FamilyInstance)document.GetElement(new ElementId(n))).ToList();
            // One sheet is enough: a 0.02 header plus four 0.02 items fill the 0.1 height exactly.
            // The items sit at 0.08, 0.06, 0.04 and 0.02, each 0.02 below the one before.
            Assert.That(definition.Report.SheetInstanceIds, Has.Count.EqualTo(1));
            // The Name heading becomes the first data item. Level 1, the one row with an empty
            // Count cell, is the one item with GroupHeader 1.
            Assert.That(items.Select(n => (n.LookupParameter("Data 1").AsString(), n.LookupParameter(ParametersAnnotation.GroupHeader).AsInteger())),
                Is.EqualTo(new[] { ("Name", 0), ("Level 1", 1), ("P1", 0), ("P2", 0) }));
            // Rows go down from the header, each as high as its family says.
            Assert.That(items.Select(n => ((LocationPoint)n.Location).Point.Y), Is.EqualTo(new[] { 0.08, 0.06, 0.04, 0.02 }).Within(1e-9));

            // A fresh ScheduleController finds these sheets because their Id_Owner holds the
            // schedule's id.
            Assert.That(new ScheduleController().Schedules.Single().SheetInstanceIds, Is.EqualTo(definition.Report.SheetInstanceIds));

            // Removes the Level 1 row, leaving the heading and two rows, so the report now has one
            // item too many.
            viewSchedule.Rows.RemoveAt(1);
            director.RefreshReport(definition);

            // Items are refilled by position: the third item, which showed P1, now shows P2, and
            // the fourth item is deleted.
            Assert.That(items[2].LookupParameter("Data 1").AsString(), Is.EqualTo("P2"));
            Assert.That(document.GetElement(items[3].Id), Is.Null);
        }

        /// <summary>
        /// Wraps a loaded symbol by its id and name, passing null as the first argument.
        /// </summary>
        internal static RevitSymbol Symbol(FamilySymbol symbol) => new RevitSymbol(null, symbol.Id.IntegerValue, symbol.Name);

        /// <summary>
        /// Adds a title block family and type whose SHEET_WIDTH and SHEET_HEIGHT values bound where
        /// report items may be placed.
        /// </summary>
        internal static FamilySymbol AddTitleBlock(Document document, double width, double height)
        {
            var family = document.AddElement(new Family { Name = "A3", FamilyCategory = Category.GetCategory(document, BuiltInCategory.OST_TitleBlocks) });
            var symbol = document.AddElement(new FamilySymbol { Name = "A3 First" });
            symbol.Family = family;
            var widthParameter = new Parameter(new InternalDefinition("Sheet Width", BuiltInParameter.SHEET_WIDTH), StorageType.Double);
            widthParameter.Set(width);
            var heightParameter = new Parameter(new InternalDefinition("Sheet Height", BuiltInParameter.SHEET_HEIGHT), StorageType.Double);
            heightParameter.Set(height);
            symbol.Parameters.Insert(widthParameter);
            symbol.Parameters.Insert(heightParameter);
            return symbol;
        }

        // A generic annotation family with a type size (width, or the size parameter named) and text parameters, loaded from its family document.
        internal static FamilySymbol AddAnnotationFamily(Document document, string name, double size, params string[] textParameters)
        {
            var familyDocument = new Document(document.Application, name, true);
            familyDocument.OwnerFamily.FamilyCategory = Category.GetCategory(familyDocument, BuiltInCategory.OST_GenericAnnotation);
            var familyManager = familyDocument.FamilyManager;
            familyManager.NewType(name);
            // Height is used as the size parameter only when it is the first name given; in that
            // case the loop below leaves it out of the text parameters.
            var sizeParameter = textParameters.FirstOrDefault() == "Height" ? "Height" : "Width";
            familyManager.Set(familyManager.AddParameter(sizeParameter, BuiltInParameterGroup.PG_GEOMETRY, ParameterType.Length, false), size);
            foreach (var textParameter in textParameters.Where(n => n != sizeParameter))
                familyManager.AddParameter(textParameter, BuiltInParameterGroup.PG_TEXT, ParameterType.Text, true);
            // Loads the family into the project; its single type is the one created by NewType,
            // which is why Single succeeds.
            var family = familyDocument.LoadFamily(document);
            return (FamilySymbol)document.GetElement(family.GetFamilySymbolIds().Single());
        }
    }
}
