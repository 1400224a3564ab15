/*
 * Tests of cable routing over the shared electrical test document from RevitDocumentTestBase. Each
 * test converts the document's electrical elements, builds trace networks from the trays and
 * connectors, runs CableRoutingController.CalculateAll, and then checks circuit lengths in
 * millimetres, the circuit lists of trays, posted failures, drawn trace paths, tray orientation
 * and rooms. The calls must come in that order, and any change to the document (an extra
 * connector, a service type, another load) is made before the conversion so the converter sees it.
 * SetUp replaces the electrical settings before each test so the project reserve starts at zero.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Revit.Families;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters;
using DraneDex.RevitManager.DataConverters.Common;
using DraneDex.RevitManager.DataUpdater;
using DraneDex.RevitManagers.CableRouting;
using DraneDex.RevitManagers.CableRouting.TraceElements;
using DraneDex.RevitManagers.Failures;
using NUnit.Framework;
using SharedParametersChecking = DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;

namespace DraneDex.Tests.RevitData
{
    /// <summary>
    /// Cable routing on the stand-in document: P1 at the origin joins tray T1 at (0, 3), D1 at
    /// (10, 2) joins the trays at (10, 3) and D2 at (20, 2) the end of T2 at (20, 3), so C1 runs
    /// 1 + 10 + 3 ft and C2 1 + 20 + 3 ft, of which 10 and 20 ft in trays.
    /// </summary>
    [TestFixture]
    public class CableRoutingTests : RevitDocumentTestBase
    {
        /// <summary>
        /// Coordinates of the test document are in feet while the model's cable lengths are in
        /// millimetres; expected feet are multiplied by this.
        /// </summary>
        private const double MillimetresPerFoot = 304.8;

        /// <summary>
        /// Settings kept in no document, with no project reserve unless a test sets one, so the
        /// routes are measured as they run.
        /// </summary>
        [SetUp]
        public void WithoutReservePercent() => SytaDorController.ElectricalSettings = new ElectricalSettings(null) { CableReservePercent = 0 };

        [Test]
        public void CableLengthsOfTwoCircuitsFollowTheTrayRouteAndReachTheDocument()
        {
            // 025's update controller writes to C1's length parameters and T1's circuit list, which
            // the cable routing commands' check binds.
            SytaDorController.UpdateController = new UpdateController();
            // The check binds the length and circuit-list parameters; without it the get_Parameter
            // calls below would find nothing.
            Assert.That(SharedParametersChecking.CableRouting.Check(Document.Document), Is.True);
            var length = Document.C1.get_Parameter(SytaDorSharedParameters.Cable_Length.Guid);
            var inCableTray = Document.C1.get_Parameter(SytaDorSharedParameters.Cable_Length_InCableTray.Guid);
            var circuitIds = Document.T1.get_Parameter(SytaDorSharedParameters.Ids_Refs.Guid);
            Convert();
            TraceNetworkConverter.CreateTraceNetworks();
            var controller = new CableRoutingController();
            // Collects the service types of the networks, asserted below to be only "Power".
            controller.AllServiceTypes();

            // As after a conversion in the host: updates locked (queued) until released.
            bool updateLocked = UpdateLock.Locked;
            StartConfiguration.IsRevitMode = true;
            UpdateLock.Lock();
            try
            {
                controller.CalculateAll();
            }
            finally
            {
                StartConfiguration.IsRevitMode = false;
                UpdateLock.SetLock(updateLocked);
            }

            // C1 runs 1 ft from D1 up to the tray at (10, 3), 10 ft along T1 and 3 ft down to P1:
            // 14 ft, of which 4 ft is outside trays, and with one load its maximum equals its
            // length.
            var c1 = ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue);
            var c2 = ElectricalData.GetElectricalCircuit(Document.C2.Id.IntegerValue);
            Assert.That(new[] { c1.CableLength, c1.CableLengthInCableTray, c1.CableLengthOutsideCableTray, c1.CableLengthMax },
                Is.EqualTo(new[] { 14, 10, 4, 14 }.Select(n => n * MillimetresPerFoot)).Within(1e-6));
            Assert.That(new[] { c2.CableLength, c2.CableLengthInCableTray, c2.CableLengthOutsideCableTray },
                Is.EqualTo(new[] { 24, 20, 4 }.Select(n => n * MillimetresPerFoot)).Within(1e-6));
            Assert.That(controller.ServiceTypes, Is.EqualTo(new[] { "Power" }));

            // T1 carries the circuits to P1's side, as "#id#" tokens for the view filters.
            var t1 = (ITraceElement)TraceNetworkController.TraceNetworks.Single().GetElement(Document.T1.Id.IntegerValue);
            // CP2 is the circuit from P1 to P2, which is listed on T1 as well.
            var cp2 = Document.CP2.Id.IntegerValue;
            // Each id is wrapped in its own pair of '#', so neighbouring ids are separated by
            // "##".
            Assert.That(t1.ElectricalCircuitsIds, Is.EqualTo($"#{c1.Id}##{c2.Id}##{cp2}#"));
            // The parameters hold feet, the document's internal length unit, while the model holds
            // millimetres.
            Assert.That((length.AsDouble(), inCableTray.AsDouble(), circuitIds.AsString()), Is.EqualTo((14.0, 10.0, t1.ElectricalCircuitsIds)).Within(1e-9));
        }

        [Test]
        public void ReservePercentOfTheProjectLengthensTheRouteAndTheElementsOwnReserveIsAdded()
        {
            // C1's 14 ft route × 1.25 = 17.5 ft, 10 ft of it in trays, plus D1's own 2 ft.
            SytaDorController.ElectricalSettings.CableReservePercent = 0.25;
            Assert.That(SharedParametersChecking.CableRouting.Check(Document.Document), Is.True);
            // D1's own reserve is set in feet before the conversion so the converter reads it.
            Document.D1.get_Parameter(SytaDorSharedParameters.Cable_Length_Reserve.Guid).Set(2.0);
            Convert();
            TraceNetworkConverter.CreateTraceNetworks();

            new CableRoutingController().CalculateAll();

            var c1 = ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue);
            // 14 × 1.25 = 17.5 ft plus D1's 2 ft gives 19.5 ft; with 10 ft in trays, 9.5 ft is
            // outside.
            Assert.That(new[] { c1.CableLength, c1.CableLengthInCableTray, c1.CableLengthOutsideCableTray },
                Is.EqualTo(new[] { 19.5, 10, 9.5 }.Select(n => n * MillimetresPerFoot)).Within(1e-6));
        }

        [Test]
        public void ElementWithoutATrayOfItsServiceTypeTakesTheStraightLineAndIsReported()
        {
            // No tray carries D2's service type.
            var serviceType = new Parameter(new ExternalDefinition("ServiceType", SytaDorSharedParameters.ServiceType.Guid), StorageType.String);
            // "Data" matches none of the trays, which are all created with the service type
            // "Power".
            serviceType.Set("Data");
            Document.D2.Parameters.Insert(serviceType);
            Convert();
            TraceNetworkConverter.CreateTraceNetworks();
            // The failure definitions are registered before the calculation, which reports the
            // element it could not route.
            FailureManager.RegisterFailureDefinitions();

            new CableRoutingController().CalculateAll();

            var c2 = ElectricalData.GetElectricalCircuit(Document.C2.Id.IntegerValue);
            // The straight line from D2 at (20, 2) to P1 at the origin is √(400 + 4) ≈ 20.1 ft,
            // with nothing in trays.
            Assert.That((c2.CableLength, c2.CableLengthInCableTray), Is.EqualTo((Math.Sqrt(20 * 20 + 2 * 2) * MillimetresPerFoot, 0.0)).Within(1e-6));
            FailureManager.ShowFailures(Document.Document);
            // D2 is the only failing element reported to the document.
            Assert.That(Document.Document.PostedFailures.Single().GetFailingElements(), Is.EqualTo(new[] { Document.D2.Id }));
        }

        [Test]
        public void PanelJoinedStraightToATrayIsReachedThroughThatJoint()
        {
            // P1's cable tray connector at (0, 3) is joined to T1's start: no 3 ft drop to P1.
            var joint = new Connector(Document.P1) { Id = 2, Origin = new XYZ(0, 3, 0), Domain = Domain.DomainCableTrayConduit };
            Document.P1.MEPModel.ConnectorManager.Connectors.Insert(joint);
            // T1's connector 0 is its start at (0, 3).
            foreach (Connector connector in Document.T1.ConnectorManager.Connectors)
                if (connector.Id == 0) joint.ConnectTo(connector);
            Convert();

            TraceNetworkConverter.CreateTraceNetworks();
            new CableRoutingController().CalculateAll();

            var p1 = ElectricalData.GetElectricalPanel(Document.P1.Id.IntegerValue);
            var c1 = ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue);
            // P1 becomes an element of the network itself.
            Assert.That(TraceNetworkController.TraceNetworks.Single().GetElement(p1.Id), Is.SameAs(p1));
            // 1 ft from D1 up to the tray plus 10 ft along T1, with no drop from the tray to P1.
            Assert.That((c1.CableLength, c1.CableLengthInCableTray), Is.EqualTo((11 * MillimetresPerFoot, 10 * MillimetresPerFoot)).Within(1e-6));
        }

        [Test]
        public void TreeCountsTheRunsItsRoutesShareOnceAndStarGivesEachItsCable()
        {
            // D4 joins T2 at (15, 3): 19 ft to P1, sharing 15 ft with D2's 24 ft route.
            Document.AddLoad("D4", new XYZ(15, 2, 0), Document.C2);
            Convert();
            TraceNetworkConverter.CreateTraceNetworks();
            var controller = new CableRoutingController();
            var c2 = ElectricalData.GetElectricalCircuit(Document.C2.Id.IntegerValue);

            controller.CalculateAll();
            var tree = (c2.CableLength, c2.CableLengthInCableTray, c2.CableLengthMax);
            // The topology is changed on the model circuit and the same controller recalculates
            // without the networks being rebuilt.
            c2.Topology = Topology.Star;
            controller.CalculateAll();

            // Tree: D4 adds only its own 1 ft drop to D2's 24 ft route, giving 25 ft with 20 ft in
            // trays. Star: 24 + 19 = 43 ft, with 20 + 15 = 35 ft in trays. The longest single
            // route is 24 ft either way.
            Assert.That(new[] { tree, (c2.CableLength, c2.CableLengthInCableTray, c2.CableLengthMax) },
                Is.EqualTo(new[] { (25 * MillimetresPerFoot, 20 * MillimetresPerFoot, 24 * MillimetresPerFoot), (43 * MillimetresPerFoot, 35 * MillimetresPerFoot, 24 * MillimetresPerFoot) }).Within(1e-6));
        }

        [Test]
        public void TracePathOfACircuitIsShownAndDeleted()
        {
            Convert();
            TraceNetworkConverter.CreateTraceNetworks();
            var document = Document.Document;
            var c1 = ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue);
            // Links the network elements for C1's panel before its path is drawn.
            new TraceNetworkController().SetLinksElements(c1.ElectricalPanel);
            var visibilityController = new TracePathVisibilityController();

            visibilityController.ShowPath(c1);

            // Drawn with the bundled trace path family, loaded with its type.
            var family = document.GetFamilyByName(FamiliesElectrical.TracePathVisibility);
            var lines = new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(n => n.Symbol?.Family == family)
                .Select(n => ((LocationCurve)n.Location).Curve)
                .Select(n => (n.GetEndPoint(0).ToString(), n.GetEndPoint(1).ToString()));
            // Segments run from D1 up to the tray, along T1 to (0, 3), then down to P1 at the
            // origin.
            Assert.That(lines, Is.EqualTo(new[]
            {
                ("(10, 2, 0)", "(10, 3, 0)"), ("(10, 3, 0)", "(0, 3, 0)"), ("(0, 3, 0)", "(0, 0, 0)")
            }));

            // The deletion runs inside a transaction opened by DocumentController.
            DocumentController.ExecuteTransaction(visibilityController.DeleteAllTracePath, "Delete paths");
            Assert.That(new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(n => n.Symbol?.Family == family), Is.Empty);
            // Only the path instances are removed; D1, also a family instance, remains.
            Assert.That(document.GetElement(Document.D1.Id), Is.Not.Null);
        }

        [Test]
        public void TraceElementsAreOrientedByTheirEndPoints()
        {
            // Horizontal keeps z, vertical keeps x and y, and inclined changes both.
            var horizontal = Document.Tray(new XYZ(0, 20, 2), new XYZ(10, 20, 2));
            var vertical = Document.Tray(new XYZ(0, 25, 0), new XYZ(0, 25, 10));
            var inclined = Document.Tray(new XYZ(0, 30, 0), new XYZ(10, 30, 5));

            TraceNetworkConverter.CreateTraceNetworks();

            TraceElementOrientation Orientation(Element tray) => TraceNetworkController.TraceNetworks
                .Select(n => n.GetElement(tray.Id.IntegerValue)).OfType<TraceCableTrayConduit>().Single().Orientation;
            Assert.That(new[] { Orientation(horizontal), Orientation(vertical), Orientation(inclined) },
                Is.EqualTo(new[] { TraceElementOrientation.Horizontal, TraceElementOrientation.Vertical, TraceElementOrientation.Inclined }));
            // Unjoined trays are networks of their own.
            Assert.That(TraceNetworkController.TraceNetworks.Count, Is.EqualTo(4));
        }

        [Test]
        public void TraysLieInTheRoomsTheirEndsAndRunsAreIn()
        {
            // Rooms A, B and C side by side; a tray from A to C passes B, a riser stands in B.
            AddRoom("A", 0);
            AddRoom("B", 10);
            AddRoom("C", 20);
            // The building data is built after the rooms exist and before the trays, so the
            // conversion can find the rooms.
            SytaDorController.BuildingData = new BuildingDataConverter().Create();
            var across = Document.Tray(new XYZ(5, 5, 2), new XYZ(25, 5, 2));
            var inA = Document.Tray(new XYZ(2, 2, 2), new XYZ(4, 2, 2));
            var riser = Document.Tray(new XYZ(15, 8, 0), new XYZ(15, 8, 3));

            TraceNetworkConverter.CreateTraceNetworks();

            string Rooms(Element tray) => string.Join(" ", TraceNetworkController.TraceNetworks
                .Select(n => n.GetElement(tray.Id.IntegerValue)).OfType<TraceCableTrayConduit>().Single().Rooms.Select(n => n.Name));
            // The rooms holding the ends of "across" come before B, which it only passes through;
            // the riser lies wholly in B.
            Assert.That(new[] { Rooms(across), Rooms(inA), Rooms(riser) }, Is.EqualTo(new[] { "A C B", "A", "B" }));
        }

        /// <summary>
        /// A 10 ft square room on level 0 from x = left.
        /// </summary>
        private void AddRoom(string name, double left)
        {
            // The room is placed at its centre point.
            var room = Document.Document.Create.NewRoom(Document.Level, new UV(left + 5, 5));
            room.Name = name;
            var corners = new[] { new XYZ(left, 0, 0), new XYZ(left + 10, 0, 0), new XYZ(left + 10, 10, 0), new XYZ(left, 10, 0) };
            // (i + 1) % 4 joins the last corner back to the first, closing the boundary.
            room.BoundarySegments.Add(corners.Select((n, i) => new BoundarySegment(Line.CreateBound(n, corners[(i + 1) % 4]))).ToList());
        }

        [Test]
        public void TrayLeadsToThePanelByItsConnectorNearestAlongTheRoute()
        {
            Convert();
            TraceNetworkConverter.CreateTraceNetworks();
            new CableRoutingController().CalculateAll();

            var p1 = ElectricalData.GetElectricalPanel(Document.P1.Id.IntegerValue);
            var network = TraceNetworkController.TraceNetworks.Single();
            // Each tray gives the connector through which its route continues towards P1.
            var t1 = network.GetElement(Document.T1.Id.IntegerValue).GetTraceConnectorToPanel(p1);
            var t2 = network.GetElement(Document.T2.Id.IntegerValue).GetTraceConnectorToPanel(p1);
            // T1 leads on at the point where P1 joins it, T2 at its end towards T1, not at (20, 3).
            Assert.That(new[] { (t1.Point.X, t1.Point.Y), (t2.Point.X, t2.Point.Y) }, Is.EqualTo(new[] { (0.0, 3.0), (10.0, 3.0) }));
        }
    }
}
