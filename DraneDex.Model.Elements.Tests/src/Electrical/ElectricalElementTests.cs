/*
 * NUnit fixture that checks which circuits ElectricalData reports above an electrical element in
 * the test system. Setup and teardown follow the same pattern as the data tests: build the model
 * before each test and destroy it afterwards.
 */
using System.Linq;

using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Tests.Electrical.TestModels;
using DraneDex.Model.Elements.Tests.Stubs;
using DraneDex.Model.Interfaces.Electrical;

using NUnit.Framework;

using Logger = DraneDex.ServicePrograms.Logger;

namespace DraneDex.Model.Elements.Tests.Electrical
{
	[TestFixture]
	public class ElectricalElementTests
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
			global::DraneDex.Model.Elements.Electrical.ElectricalData.Destroy();
		}

		/// <summary>
		/// Each case gives an element id and its expected parent circuits, from the closest circuit
		/// up to the top one; for example, 111110201 expects five circuits ending at 1100001.
		/// </summary>
		[Test]
		[TestCase(120000201, new[] { 1200002, 1200001})]
		[TestCase(112000201, new[] {1120002, 1120001, 1100001 })]
		[TestCase(111110201, new[] { 1111102, 1111101, 1111001, 1110001, 1100001 })]
		public void AllElectricalCircuitsTest(int elementId, int[] expectedCircuits)
		{
			var element = global::DraneDex.Model.Elements.Electrical.ElectricalData.GetElectricalElement(elementId);
			var circuits = element.AllParentElectricalCircuits.ToList();

			Logger.Logger.Debug(circuits.EnumerableToString("\n\t") ?? "");

			Assert.NotNull(circuits);
			Assert.IsNotEmpty(circuits);
			Assert.AreEqual(expectedCircuits.Length, circuits.Count);
			// Order matters here: the ids must match the expected sequence position by position.
			Assert.AreEqual(expectedCircuits, circuits.Select(n => n.Id).ToArray());
		}
	}
}
