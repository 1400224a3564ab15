/*
 * Checks the load-class pane of a circuit built on TestNetwork. Choosing a class in the pane sets
 * it on every element of the circuit and changes the circuit's estimated load. An edited demand
 * factor and the additional factor pass through the pane as well. SetUp clears the static storage
 * and electrical settings before creating the non-Revit controller, and TearDown destroys
 * ElectricalData, so each test builds its network on empty data.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Tests.Engine;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using NUnit.Framework;

namespace DraneDex.Tests.MainWindow
{
    /// <summary>
    /// 043's load-class pane of a circuit (LoadClassificationElementsViewModel) on TestNetwork: a
    /// load class chosen there reaches the circuit's elements and the circuit's estimated load.
    /// </summary>
    [TestFixture]
    public class LoadClassificationElementsViewModelTests
    {
        [SetUp]
        public void SetUp()
        {
            StartConfiguration.IsRevitMode = false;
            // Static across controllers: a document's storage left by an earlier test is dropped.
            SytaDorController.SettingStorage = null;
            // Cleared as well, so the controller created next starts from its own electrical
            // settings.
            SytaDorController.ElectricalSettings = null;
            SytaDorController.Create(new NonRevitControllersFactory(), null, nameof(LoadClassificationElementsViewModelTests));
        }

        /// <summary>
        /// Without this, the next test's TestNetwork would be added to the elements left by this
        /// one.
        /// </summary>
        [TearDown]
        public void TearDown() => ElectricalData.Destroy();

        [Test]
        public void ChosenLoadClassReachesTheElementsAndTheEstimatedLoad()
        {
            var network = new TestNetwork();
            // Loads are computed here so that the starting estimate can be checked.
            SytaDorController.ElectricalCalculator.CalculateAllLoads();
            var lighting = network.C1.ElectricalElements.First().PowerElectrical.LoadClassification;
            var power = network.Sockets.PowerElectrical.LoadClassification;
            // Two lamps: lighting's factor 0.5 of 2300 W.
            Assert.That(network.C1.PowerElectrical.EstimateTrueLoad, Is.EqualTo(1150).Within(1e-6));

            // The pane takes the circuit's power data, the classes offered, the current class and
            // the elements it assigns to.
            var pane = new LoadClassificationElementsViewModel(network.C1.PowerElectrical,
                new List<ILoadClassification> { lighting, power }, lighting, network.C1.ElectricalElements);
            // Setting the selection writes power to every element of C1.
            pane.SelectedLoadClassification = power;

            Assert.That(network.C1.ElectricalElements.Select(n => n.PowerElectrical.LoadClassification), Is.All.SameAs(power));
            // With power chosen, the estimate is the full 2300 W rather than the 1150 W under
            // lighting.
            Assert.That(network.C1.PowerElectrical.EstimateTrueLoad, Is.EqualTo(2300).Within(1e-6));
            Assert.That(pane.LoadTrueEstimate, Is.EqualTo(2300).Within(1e-6));
        }

        [Test]
        public void AnEditedDemandFactorValueGivesTheEstimate()
        {
            var network = new TestNetwork();
            var lighting = network.C1.ElectricalElements.First().PowerElectrical.LoadClassification;
            var pane = new LoadClassificationElementsViewModel(network.C1.PowerElectrical,
                new List<ILoadClassification> { lighting }, lighting, network.C1.ElectricalElements);

            // 0.8 × 2300 W gives 1840 W, which the pane computes without CalculateAllLoads being
            // called.
            pane.DemandFactorValue = 0.8;

            Assert.That(pane.LoadTrueEstimate, Is.EqualTo(1840).Within(1e-6));
        }

        [Test]
        public void PaneShowsTheCircuitsAdditionalFactorAndWritesZeroBack()
        {
            var network = new TestNetwork();
            var lighting = network.C1.ElectricalElements.First().PowerElectrical.LoadClassification;

            var pane = new LoadClassificationElementsViewModel(network.C1.PowerElectrical,
                new List<ILoadClassification> { lighting }, lighting, network.C1.ElectricalElements);
            // The pane starts with the circuit's additional factor, 1.
            Assert.That(pane.AdditionalDemandFactor, Is.EqualTo(1));

            pane.AdditionalDemandFactor = 0;
            // A zero factor is stored on the circuit and not rejected.
            Assert.That(network.C1.PowerElectrical.AdditionalDemandFactor, Is.EqualTo(0));
        }
    }
}
