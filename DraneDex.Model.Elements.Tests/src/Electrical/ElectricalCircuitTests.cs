/*
 * Checks the circuit hierarchy built by TestSystem. Circuits are looked up by id in
 * ElectricalData, and the counts of their child panels, all nested child circuits and all nested
 * child elements are compared with fixed numbers. SetUp and TearDown rebuild and destroy the
 * shared data around each test, in the same way as the power circuit tests.
 */
using NUnit.Framework;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Tests.Electrical.TestModels;
using DraneDex.ServicePrograms.Logger;
using System.Linq;
using DraneDex.Helpers.Common;
using DraneDex.Controllers;
using DraneDex.Model.Elements.Tests.Stubs;

namespace DraneDex.Model.Elements.Tests.Electrical
{
    [TestFixture]
    public class ElectricalCircuitTests
    {
        [SetUp]
        public void SetUp()
        {
            Logger.IsWriteToConsole = true;
            if (!SytaDorController.IsCreated)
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
        /// Expected counts come from the fixture data. For example, circuit 1100001 has 1 child
        /// panel and 15 circuits in total below it, while 1200001 has 1 panel and only 1 circuit.
        /// </summary>
        [Test]
        [TestCase(1100001, 1, 15)]
        [TestCase(1200001, 1, 1)]
        [TestCase(1110001, 1, 7)]
        [TestCase(1111001, 1, 5)]
        public void AllChildElectricalCircuitsTest(int circuitId, int expectedPanelsNumber, int expectedAllCircuitsNumber)
        {
            var circuit = ElectricalData.GetElectricalCircuit(circuitId);
            // The ?? "" keeps Logger.Debug from receiving null if EnumerableToString returns null
            // for the sequence.
            Logger.Debug(circuit.ChildElectricalPanels.EnumerableToString("\n\t") ?? "");
            Logger.Debug();
            Logger.Debug(circuit.AllChildElectricalCircuits.EnumerableToString("\n\t") ?? "");
            Assert.NotNull(circuit);
            Assert.NotNull(circuit.ChildElectricalPanels);
            Assert.NotNull(circuit.AllChildElectricalCircuits);
            Assert.AreEqual(expectedPanelsNumber, circuit.ChildElectricalPanels.Count());
            Assert.AreEqual(expectedAllCircuitsNumber, circuit.AllChildElectricalCircuits.Count());
        }

        /// <summary>
        /// Element totals are tied to the data TestSystem creates. For example, 1100001 expects 102
        /// elements and 1111105 expects 7. Any change to the fixture hierarchy means these numbers
        /// must be updated.
        /// </summary>
        [Test]
        [TestCase(1100001, 102)]
        [TestCase(1200001, 8)]
        [TestCase(1110001, 50)]
        [TestCase(1120001, 5)]
        [TestCase(1130001, 46)]
        [TestCase(1111001, 41)]
        [TestCase(1111101, 40)]
        [TestCase(1111102, 10)]
        [TestCase(1111103, 14)]
        [TestCase(1111104, 8)]
        [TestCase(1111105, 7)]
        public void AllChildElectricalElementsTest(int circuitId, int expectedAllElements)
        {
            var circuit = ElectricalData.GetElectricalCircuit(circuitId);
            Logger.Debug(circuit.AllChildElectricalElements.EnumerableToString("\n\t") ?? "");
            Assert.NotNull(circuit);
            Assert.NotNull(circuit.AllChildElectricalElements);
            // Count() enumerates the whole sequence, so the nested traversal runs again after the
            // logging call above.
            Assert.AreEqual(expectedAllElements, circuit.AllChildElectricalElements.Count());
        }
    }
}
