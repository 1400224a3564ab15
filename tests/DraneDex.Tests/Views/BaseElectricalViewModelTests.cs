using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Tests.Engine;
using DraneDex.UI.Helpers.ViewModels;
using NUnit.Framework;

namespace DraneDex.Tests.Views
{
    /// <summary>
    /// 040's BaseElectricalViewModel follows the circuit or panel selected in SelectionData while the
    /// panel manager is shown, the way 043's circuit and panel views derive from it.
    /// </summary>
    [TestFixture]
    public class BaseElectricalViewModelTests
    {
        private sealed class FollowingViewModel : BaseElectricalViewModel
        {
            public FollowingViewModel(ElectricalType electricalType) : base(electricalType, null)
            {
            }
        }

        [SetUp]
        public void SetUp()
        {
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), null, nameof(BaseElectricalViewModelTests));
        }

        [TearDown]
        public void TearDown() => ElectricalData.Destroy();

        [Test]
        public void CircuitAndPanelViewsFollowTheSelectionOnlyInThePanelManager()
        {
            var network = new TestNetwork();
            SytaDorController.SelectionData.SelectedElectricalCircuit = network.C1;
            var circuitView = new FollowingViewModel(ElectricalType.ElectricalCircuit);
            var panelView = new FollowingViewModel(ElectricalType.ElectricalPanel);
            // Created: the circuit view takes the selected circuit and its panel.
            Assert.That(circuitView.ElectricalCircuit, Is.SameAs(network.C1));
            Assert.That(circuitView.ElectricalPanel, Is.SameAs(network.P2));

            SytaDorController.ViewController.CurrentViewContent = ViewContent.ElectricalPanelManager;
            SytaDorController.SelectionData.SelectedElectricalCircuit = network.C3;
            SytaDorController.SelectionData.SelectedElectricalPanel = network.P1;
            Assert.That(circuitView.ElectricalCircuit, Is.SameAs(network.C3));
            Assert.That(panelView.ElectricalPanel, Is.SameAs(network.P1));

            SytaDorController.ViewController.CurrentViewContent = ViewContent.Reports;
            SytaDorController.SelectionData.SelectedElectricalCircuit = network.C2;
            Assert.That(circuitView.ElectricalCircuit, Is.SameAs(network.C3));
        }
    }
}
