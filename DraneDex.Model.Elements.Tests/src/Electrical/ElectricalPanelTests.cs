/*
 * Checks panel queries against the sample network: each case looks a panel up by id in
 * ElectricalData, reads its direct and recursive child panels, circuits and elements, and compares
 * the counts with fixed expectations. SetUp creates the shared controller only if it is missing
 * and rebuilds the network; TearDown disposes the controller and destroys the data. Each case
 * therefore starts from the same ids and counts. The expected numbers are tied to TestSystem, so
 * any change to that network means updating them here.
 */
using System.Linq;

using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Tests.Electrical.TestModels;
using DraneDex.Model.Elements.Tests.Stubs;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;

using NUnit.Framework;

using Logger = DraneDex.ServicePrograms.Logger;

namespace DraneDex.Model.Elements.Tests.Electrical
{
	[TestFixture]
	public class ElectricalPanelTests
	{
		[SetUp]
		public void SetUp()
		{
			Logger.Logger.IsWriteToConsole = true;

			StartConfiguration.IsRevitMode = false;

			if(!SytaDorController.IsCreated)
				SytaDorController.Create(new StubControllersFactory(), null, GetType().Name);

			TestSystem.CreateTestSystem();
		}

		[TearDown]
		public void TearDown()
		{
			SytaDorController.Instance.Dispose();
			// Clearing the data here lets the next CreateTestSystem run without ids left over from
			// the previous case.
			global::DraneDex.Model.Elements.Electrical.ElectricalData.Destroy();
		}

		[Test]
		[TestCase(1000000, 6, 2, 7)]
		[TestCase(1100000, 1000000, 3, 5)]
		[TestCase(1200000, 1000000, 0, 0)]
		[TestCase(1110000, 1100000, 1, 2)]
		[TestCase(1111000, 1110000, 1, 1)]
		[TestCase(1111100, 1111000, 0, 0)]
		public void AllChildElectricalPanelsTest(int panelId, int parentPanelId, int expectedPanelsNumber, int expectedAllPanelsNumber)
		{
			// The as-cast gives null when the id resolves to something that is not an
			// IElectricalPanel, so the logging below would throw.
			var panel = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetElectricalPanel(panelId) as IElectricalPanel;

			Logger.Logger.Debug(panel.ChildElectricalPanels.EnumerableToString("\n\t") ?? "");
			Logger.Logger.Debug();
			Logger.Logger.Debug(panel.AllChildElectricalPanels.EnumerableToString("\n\t") ?? "");

			Assert.NotNull(panel.ChildElectricalPanels);
			Assert.NotNull(panel.AllChildElectricalPanels);
			Assert.AreEqual(expectedPanelsNumber, panel.ChildElectricalPanels.Count());
			Assert.AreEqual(expectedAllPanelsNumber, panel.AllChildElectricalPanels.Count());
			// The node's parent is a circuit node whose reference element is the feeding panel, or
			// null at the top of the tree.
			Assert.AreEqual(parentPanelId, ((IReferenceElement)panel.Node.Parent).ReferenceElement?.Id ?? 0);
		}

		[Test]
		[TestCase(1000000, 2, 18)]
		[TestCase(1100000, 3, 15)]
		[TestCase(1200000, 1, 1)]
		[TestCase(1110000, 2, 7)]
		[TestCase(1120000, 1, 1)]
		[TestCase(1130000, 4, 4)]
		[TestCase(1111000, 1, 5)]
		[TestCase(1111100, 4, 4)]
		public void AllChildElectricalCircuitsTest(int panelId, int expectedCircuitsNumber, int expectedAllCircuitsNumber)
		{
			var panel = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetElectricalPanel(panelId) as IElectricalPanel;

			Logger.Logger.Debug(panel.ChildElectricalCircuits.EnumerableToString("\n\t") ?? "");
			Logger.Logger.Debug();
			Logger.Logger.Debug(panel.AllChildElectricalCircuits.EnumerableToString("\n\t") ?? "");

			Assert.NotNull(panel.ChildElectricalCircuits);
			Assert.NotNull(panel.AllChildElectricalCircuits);
			Assert.AreEqual(expectedCircuitsNumber, panel.ChildElectricalCircuits.Count());
			Assert.AreEqual(expectedAllCircuitsNumber, panel.AllChildElectricalCircuits.Count());
		}

		[Test]
		[TestCase(1000000, 110)]
		[TestCase(1100000, 101)]
		[TestCase(1200000, 7)]
		[TestCase(1110000, 49)]
		[TestCase(1120000, 4)]
		[TestCase(1130000, 45)]
		[TestCase(1111000, 40)]
		[TestCase(1111100, 39)]
		public void AllChildElectricalElementsTest(int panelId, int expectedAllElements)
		{
			var panel = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetElectricalPanel(panelId) as IElectricalPanel;

			Logger.Logger.Debug(panel.AllChildElectricalElements.EnumerableToString("\n\t") ?? "");

			// This runs after the panel has already been dereferenced, so a null panel fails
			// earlier with an exception rather than here.
			Assert.NotNull(panel);
			Assert.NotNull(panel.AllChildElectricalElements);
			Assert.AreEqual(expectedAllElements, panel.AllChildElectricalElements.Count());
		}
	}
}
