using System.Linq;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitData;
using DraneDex.Tests.Engine;
using DraneDex.UI.LoadClassifications.Views;
using NUnit.Framework;

namespace DraneDex.Tests.Views
{
    /// <summary>
    /// A demand factor edited through 041's table view model, as its view does it, then the loads
    /// of the changed classification's circuits recalculated as its ApplyChanges does. TestNetwork's
    /// lighting factor: 1 lamp 1.0, 2 to 10 lamps 0.5; C1 holds two lamps of 1150 W.
    /// </summary>
    [TestFixture]
    public class LoadClassificationsEditingTests
    {
        private TestNetwork _network;

        [SetUp]
        public void SetUp()
        {
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), null, nameof(LoadClassificationsEditingTests));
            _network = new TestNetwork();
            SytaDorController.ElectricalCalculator.CalculateAllLoads();
            ElementChangesController.ResetAll();
        }

        [TearDown]
        public void TearDown()
        {
            ElementChangesController.ResetAll();
            ElectricalData.Destroy();
        }

        [Test]
        public void ARangeSplitAndCountedPerPortionChangesTheLoadOfTheCircuit()
        {
            var lighting = _network.C1.ElectricalElements[0].PowerElectrical.LoadClassification.DemandFactor;
            var viewModel = new ByLoadAndQuantityViewModel(lighting);

            // Per portion: the first lamp at 1.0, the second at its range's factor.
            viewModel.PerPortion = true;
            // "+" on the last range 1..10 ends it at 2 and adds 2..∞; the range 1..2 gets 0.8.
            viewModel.SelectedDemandFactorValue = viewModel.DemandFactorValues[1];
            ControllerDemandFactorValue.AddNewItem(viewModel);
            viewModel.SelectedDemandFactorValue = viewModel.DemandFactorValues[1];
            viewModel.DemandFactorValues[1].Factor = 0.8;

            Assert.That(lighting.CalculateOptions, Is.EqualTo(DemandFactorOptions.QuantityTablePerPortion));
            Assert.That(lighting.Values.Select(n => (n.Factor, n.MinRange, n.MaxRange)),
                Is.EqualTo(new[] {(1.0, 0.0, 1.0), (0.8, 1.0, 2.0), (0.5, 2.0, double.PositiveInfinity)}));
            Assert.That(ElementChangesController.GetChangedElements()[lighting.Id], Is.EqualTo(typeof(IDemandFactor)));

            SytaDorController.ElectricalCalculator.ReCalculateEstimateTrueLoad(_network.C1);
            Assert.That(_network.C1.PowerElectrical.EstimateTrueLoad, Is.EqualTo(1150 + 0.8 * 1150).Within(1e-6));
        }

        [Test]
        public void TheSecondRangeStartedAtZeroLeavesTheFirstRangeOneUnitWide()
        {
            var lighting = _network.C1.ElectricalElements[0].PowerElectrical.LoadClassification.DemandFactor;
            var viewModel = new ByLoadAndQuantityViewModel(lighting);

            viewModel.SelectedDemandFactorValue = viewModel.DemandFactorValues[1];
            viewModel.DemandFactorValues[1].MinRange = 0;

            Assert.That(lighting.Values.Select(n => (n.MinRange, n.MaxRange)), Is.EqualTo(new[] {(0.0, 1.0), (1.0, 10.0)}));
        }
    }
}
