using System.Linq;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Controllers.Locker;
using DraneDex.Curves.Plot.ViewModel;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using NUnit.Framework;
using OxyPlot.Series;

namespace DraneDex.Tests.Curves
{
    [TestFixture]
    public class CurvesPlotTests
    {
        [SetUp]
        public void SetUp()
        {
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), null, nameof(CurvesPlotTests));
        }

        [TearDown]
        public void TearDown() => ElectricalData.Destroy();

        [Test]
        public void ThePanelsBreakersGetOneSeriesEachWithTheirCurvesFromTheService()
        {
            var panel = ElectricalElementCreator.Create3phPowerPanel(9001, "P9", new Point(), 400);
            Circuit(panel, 9101, PhasesNumber.One, Poles.P1, 16);
            Circuit(panel, 9102, PhasesNumber.Three, Poles.P3, 63);

            var viewModel = new CurvesViewModel(panel.PowerElectrical);
            viewModel.CurvesLoading.Wait();

            var series = viewModel.PlotModel.Series.Cast<LineSeries>().ToList();
            Assert.That(series.Select(n => n.Tag), Is.EqualTo(panel.ElectricalCircuits.Select(n => n.Devices)));
            Assert.That(series.Select(n => n.Title), Is.EqualTo(new[] { "Acti9 iC60N C16", "Acti9 iC60N C63" }));
            // The C curve's band starts at the current that must not trip within an hour (1.13 In)
            // and falls to the instantaneous band at 5 to 10 In.
            Assert.That(series.Select(n => n.Points.Min(p => p.X)), Is.EqualTo(new[] { 1.13 * 16, 1.13 * 63 }).Within(0.01));
            Assert.That(series.Select(n => n.Points.Where(p => p.Y < 0.1).Min(p => p.X)), Is.EqualTo(new[] { 5 * 16, 5 * 63 }).Within(0.01));
        }

        private static void Circuit(IElectricalPanel panel, int id, PhasesNumber phasesNumber, string poles, double ratedCurrent)
        {
            var circuit = ElectricalElementCreator.CreatePowerElectricalCircuit(id, phasesNumber, 400);
            panel.AddElectricalCircuit(circuit);
            using var refreshDevicesLock = new RefreshDevicesLock();
            circuit.Devices.CreateCircuitBreakerInstance(new CurveCircuitBreaker
            {
                DbProduct = new Product(),
                DbProductModel = new ProductModel { Range = "Acti9", Name = "iC60N" },
                DbPoles = new Poles { Name = poles },
                DbCurve = new Curve { Name = Curve.C },
                RatedCurrent = ratedCurrent
            });
        }
    }
}
