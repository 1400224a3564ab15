using System.IO;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Tests.Engine;
using DraneDex.Views.Warnings.ViewModels;
using NUnit.Framework;

namespace DraneDex.Tests.Views
{
    /// <summary>
    /// 050's warnings tree over SytaDorController.WarningsController, filled by the calculation of
    /// TestNetwork with a breaker deviation of 0.5: a breaker then carries only half its rating, so
    /// F1 (33.6 A on C50), C2 (20 A on C25) and C3 (8.7 A on C16) are overloaded, C1 (5 A on C16) is not.
    /// </summary>
    [TestFixture]
    public class WarningsViewModelTests
    {
        [SetUp]
        public void SetUp()
        {
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), null, nameof(WarningsViewModelTests));
            SytaDorController.ElectricalSettings.CircuitBreakerDeviation = 0.5;
        }

        [TearDown]
        public void TearDown()
        {
            ElectricalData.Destroy();
            File.Delete(Path.Combine(AssemblyHelper.ExecutingAssemblyDirectory, "ElectricalSettings.json"));
        }

        [Test]
        public void WarningsOfACalculatedNetworkAreGroupedByPanelAndCircuit()
        {
            var network = new TestNetwork();
            // Panels sort by the numbers in their names, circuits by number: P2 before P10, C3 before C2.
            network.P1.Name = "P10";
            network.C2.CircuitNumber = "2";
            network.C3.CircuitNumber = "1";
            SytaDorController.ElectricalCalculator.CalculateAllLoads();
            SytaDorController.ElectricalCalculator.CalculateAllCircuitsParameters();

            var panelWarnings = new WarningsViewModel().PanelWarnings;

            Assert.That(panelWarnings.Select(n => n.ElectricalPanel.Name), Is.EqualTo(new[] {"P2", "P10"}));
            var p2Circuits = panelWarnings[0].CircuitWarnings;
            Assert.That(p2Circuits.Select(n => n.ElectricalCircuit), Is.EqualTo(new[] {network.C3, network.C2}));
            Assert.That(panelWarnings[1].CircuitWarnings.Select(n => n.ElectricalCircuit), Is.EqualTo(new[] {network.F1}));
            Assert.That(p2Circuits.SelectMany(n => n.Warnings).Select(n => n.WarningType),
                Is.EqualTo(new[] {WarningType.CurrentIsMoreThenCircuitBreakerCurrent, WarningType.CurrentIsMoreThenCircuitBreakerCurrent}));
            Assert.That(panelWarnings.All(n => n.Warnings.Count == 0 && n.CircuitWarnings.All(c => c.ElementWarnings.Count == 0)));
        }
    }
}
