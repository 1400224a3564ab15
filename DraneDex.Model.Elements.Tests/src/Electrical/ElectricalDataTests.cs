/*
 * NUnit fixture that checks how ElectricalData queries the test electrical system built by
 * TestSystem.CreateTestSystem: system-type lookup, first and all panels, depth-ordered panels and
 * circuits from a system, circuit or panel, and reversed panel order. SetUp makes sure a
 * controller exists and builds the model before each test, and TearDown destroys the model again.
 * Each test therefore starts from a freshly built system. Ids are compared against lists fixed in
 * the test.
 */
using System.Linq;

using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Tests.Electrical.TestModels;
using DraneDex.Model.Elements.Tests.Stubs;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

using NUnit.Framework;

using Logger = DraneDex.ServicePrograms.Logger;

namespace DraneDex.Model.Elements.Tests.Electrical
{
	[TestFixture]
	public class ElectricalDataTests
	{
		[SetUp]
		public void SetUp()
		{
			Logger.Logger.IsWriteToConsole = true;

			StartConfiguration.IsRevitMode = false;

			// The guard creates the controller once per process with stub controllers and reuses
			// it in later tests, because the controller is not reset between tests.
			if(!SytaDorController.IsCreated)
				SytaDorController.Create(new StubControllersFactory(), null, GetType().Name);

			// Must run after the controller exists, since it fills ElectricalData that every test
			// queries.
			TestSystem.CreateTestSystem();
		}

		[TearDown]
		public void TearDown()
		{
			// Dispose releases nothing outside Revit mode, so the model data is reset here and
			// the next SetUp builds it again.
			SytaDorController.Instance.Dispose();
			global::DraneDex.Model.Elements.Electrical.ElectricalData.Destroy();
		}

		[Test]
		public void GetSystemTypeTest()
		{
			var systemType = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetElectricalSystemTypeItem(SytaDorElectricalSystemType.PowerCircuit);

			Assert.IsNotNull(systemType);
			// Children and AllChildren are both checked, so the node must have direct children as
			// well as a full descendant set.
			Assert.IsNotEmpty(systemType.Node.Children);
			Assert.IsNotEmpty(systemType.Node.AllChildren);
		}

		[Test]
		public void GetFirstElectricalPanelsTest()
		{
			var panels = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetFirstElectricalPanels(SytaDorElectricalSystemType.PowerCircuit).ToList();

			Logger.Logger.Debug(panels.EnumerableToString("\n\t"));

			Assert.IsNotNull(panels);
			Assert.IsNotEmpty(panels);
			// The test system has exactly one top-level panel for PowerCircuit, the one with id
			// 1000000 that heads the ordered list below.
			Assert.AreEqual(1, panels.Count);
		}

		[Test]
		public void GetAllElectricalPanelsTest()
		{
			var panels = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetAllElectricalPanels(SytaDorElectricalSystemType.PowerCircuit).ToList();
		
			Logger.Logger.Debug(panels.EnumerableToString("\n\t"));

			Assert.IsNotNull(panels);
			Assert.IsNotEmpty(panels);
			// Equal to the full panel count, so in the test system every panel belongs to the
			// PowerCircuit system.
			Assert.AreEqual(global::DraneDex.Model.Elements.Electrical.ElectricalData.ElectricalPanels.Count, panels.Count);
		}

		[Test]
		public void GetAllOrderedElectricalPanelsAndCircuitsTest()
		{
			var panelsAndCircuits = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetOrderedElectricalItems(SytaDorElectricalSystemType.PowerCircuit).ToList();
			// Panels plus circuits, so the ordered walk must return every item exactly once, with
			// no duplicates and nothing skipped.
			var exceptedCount = global::DraneDex.Model.Elements.Electrical.ElectricalData.ElectricalPanels.Count + global::DraneDex.Model.Elements.Electrical.ElectricalData.ElectricalCircuits.Count();
			// Depth-first order: each id ending in 1 comes right before the matching id ending in
			// 0, and that item's subtree is finished before the next sibling, for example 1111001,
			// 1111000, 1111101 to 1111105, then 1111002.
			var expectedPanelsAndCircuitsOrderById = new[]
					{
						1000000,
						1100001,
						1100000,
						1110001,
						1110000,
						1111001,
						1111000,
						1111101,
						1111100,
						1111102,
						1111103,
						1111104,
						1111105,
						1111002,
						1120001,
						1120000,
						1120002,
						1130001,
						1130000,
						1130002,
						1130003,
						1130004,
						1130005,
						1200001,
						1200000,
						1200002,
					};

			Logger.Logger.Debug(panelsAndCircuits.EnumerableToString("\n\t"));

			Assert.IsNotNull(panelsAndCircuits);
			Assert.IsNotEmpty(panelsAndCircuits);
			Assert.AreEqual(exceptedCount, panelsAndCircuits.Count);
			// NUnit compares the arrays element by element, so both content and order must match.
			Assert.AreEqual(expectedPanelsAndCircuitsOrderById, panelsAndCircuits.Select(n => n.Id).ToArray());
		}

		/// <summary>
		/// Each case lists the circuit itself first, then the same slice that appears in the full
		/// system order, for example 3 items for 1200001.
		/// </summary>
		[Test]
		[TestCase(1111001, new[]
						{
							1111001,
							1111000,
							1111101,
							1111100,
							1111102,
							1111103,
							1111104,
							1111105,
						})]
		[TestCase(1200001, new[]
						{
							1200001,
							1200000,
							1200002,
						})]
		[TestCase(1100001, new[]
						{
							1100001,
							1100000,
							1110001,
							1110000,
							1111001,
							1111000,
							1111101,
							1111100,
							1111102,
							1111103,
							1111104,
							1111105,
							1111002,
							1120001,
							1120000,
							1120002,
							1130001,
							1130000,
							1130002,
							1130003,
							1130004,
							1130005
						})]
		public void GetOrderedElectricalPanelsAndCircuitsByCircuitTest(int circuitId, int[] expectedElementIds)
		{
			var circuit = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetElectricalCircuit(circuitId);
			// The overload that takes a circuit walks only from that circuit downward, not the
			// whole system.
			var panelsAndCircuits = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetOrderedElectricalItems(circuit).ToList();
			var expectedCount = expectedElementIds.Length;

			Logger.Logger.Debug(panelsAndCircuits.EnumerableToString("\n\t"));

			Assert.IsNotNull(panelsAndCircuits);
			Assert.IsNotEmpty(panelsAndCircuits);
			Assert.AreEqual(expectedCount, panelsAndCircuits.Count);
			Assert.AreEqual(expectedElementIds, panelsAndCircuits.Select(n => n.Id).ToArray());
		}

		/// <summary>
		/// A panel's walk starts with the panel itself; for the root 1000000 it gives the same 26
		/// ids as the whole-system walk.
		/// </summary>
		[Test]
		[TestCase(1111000, new[]
						{
							1111000,
							1111101,
							1111100,
							1111102,
							1111103,
							1111104,
							1111105,
						})]
		[TestCase(1000000, new[]
						{
							1000000,
							1100001,
							1100000,
							1110001,
							1110000,
							1111001,
							1111000,
							1111101,
							1111100,
							1111102,
							1111103,
							1111104,
							1111105,
							1111002,
							1120001,
							1120000,
							1120002,
							1130001,
							1130000,
							1130002,
							1130003,
							1130004,
							1130005,
							1200001,
							1200000,
							1200002,
						})]
		public void GetOrderedElectricalPanelsAndCircuitsByPanelTest(int panelId, int[] expectedElementIds)
		{
			var panel = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetElectricalPanel(panelId);
			var panelsAndCircuits = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetOrderedElectricalItems(panel).ToList();
			var expectedCount = expectedElementIds.Length;

			Logger.Logger.Debug(panelsAndCircuits.EnumerableToString("\n\t"));

			Assert.IsNotNull(panelsAndCircuits);
			Assert.IsNotEmpty(panelsAndCircuits);
			Assert.AreEqual(expectedCount, panelsAndCircuits.Count);
			Assert.AreEqual(expectedElementIds, panelsAndCircuits.Select(n => n.Id).ToArray());
		}

		[Test]
		public void GetReversePanelsTest()
		{
			var panels = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetAllElectricalPanels(SytaDorElectricalSystemType.PowerCircuit).ToList();
			var reversePanels = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetReverseElectricalPanels(SytaDorElectricalSystemType.PowerCircuit).ToList();

			// Falls back to an empty string if EnumerableToString returns null, so Debug always
			// gets a string.
			Logger.Logger.Debug(panels.EnumerableToString("\n\t") ?? "");
			Logger.Logger.Debug();
			Logger.Logger.Debug(reversePanels.EnumerableToString("\n\t") ?? "");

			// Only the two ends are compared, so the order of the panels between them is not
			// checked.
			Assert.AreEqual(panels.FirstOrDefault(), reversePanels.LastOrDefault());
			Assert.AreEqual(reversePanels.FirstOrDefault(), panels.LastOrDefault());
		}
	}
}
