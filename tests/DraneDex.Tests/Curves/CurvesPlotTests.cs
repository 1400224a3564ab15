/*
 * Checks the breaker time-current plot and the settings request behind it, on panels built in
 * memory. Each test adds circuits to a fresh panel and creates their breakers under
 * RefreshDevicesLock, then either builds CurvesViewModel and waits on its CurvesLoading task
 * before reading the plot's series, or builds the request straight from one breaker with
 * CircuitBreakersRequest. SetUp starts the controller outside Revit mode and TearDown destroys the
 * electrical data, so later tests can reuse ids.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Controllers.Locker;
using DraneDex.Curves.Plot.Requests;
using DraneDex.Curves.Plot.ViewModel;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Devices;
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
            // The static Revit-mode flag is cleared first, since another fixture may have left it
            // set, so the controller is created with the non-Revit factory.
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), null, nameof(CurvesPlotTests));
        }

        /// <summary>
        /// Destroying the electrical data after each test is what lets two tests build panel 9003
        /// and circuit 9301 again.
        /// </summary>
        [TearDown]
        public void TearDown() => ElectricalData.Destroy();

        [Test]
        public void ThePanelsBreakersGetOneSeriesEachWithTheirCurvesFromTheService()
        {
            var panel = ElectricalElementCreator.Create3phPowerPanel(9001, "P9", new Point(), 400);
            // One breaker with Poles.P1 at 16 A on one phase, one with Poles.P3 at 63 A on three,
            // both C curve; the titles join range, model name, curve and current, as "Acti9 iC60N
            // C16".
            Circuit(panel, 9101, PhasesNumber.One, Poles.P1, 16);
            Circuit(panel, 9102, PhasesNumber.Three, Poles.P3, 63);

            var viewModel = new CurvesViewModel(panel.PowerElectrical);
            // Curves load asynchronously; without the wait the series may not be there yet.
            viewModel.CurvesLoading.Wait();

            var series = viewModel.PlotModel.Series.Cast<LineSeries>().ToList();
            // One series per circuit, in circuit order, each tagged with that circuit's devices;
            // every series must have at least one point.
            Assert.That(series.Select(n => n.Tag), Is.EqualTo(panel.ElectricalCircuits.Select(n => n.Devices)));
            Assert.That(series.Select(n => n.Title), Is.EqualTo(new[] { "Acti9 iC60N C16", "Acti9 iC60N C63" }));
            Assert.That(series.Select(n => n.Points.Count), Has.All.GreaterThan(0));
        }

        [Test]
        public void ATripUnitBreakerIsDrawnFromItsSettingsWithListMaximaForTheUnsetOnes()
        {
            var panel = ElectricalElementCreator.Create3phPowerPanel(9002, "P10", new Point(), 400);
            var circuit = TripUnitCircuit(panel, 9201, "Micrologic 2.2", new TripUnit
            {
                Rating = 250,
                IrAsString = "0.4,0.5,0.63,0.8,1 x In",
                IsdAsString = "1.5,2,4,6,10 x Ir",
                TrAsString = "4,8,16",
                IiAsString = "15 x In"
            });
            var tripUnit = circuit.Devices.CircuitBreakerInstance.TripUnitInstance;
            // Ir is set to 200 A; Tr 0 counts as unset.
            tripUnit.Ir = 200;
            tripUnit.Tr = 0;

            var viewModel = new CurvesViewModel(panel.PowerElectrical);
            viewModel.CurvesLoading.Wait();

            Assert.That(viewModel.PlotModel.Series.Cast<LineSeries>().Single().Points, Is.Not.Empty);
            // Sent: Ir as set, tr unset so its list's largest (16 s), Isd kept at 10 Ir and the
            // instantaneous threshold from its list (15 In).
            var settings = CircuitBreakersRequest.GetCircuitBreakerRequest(new List<ISwitchDisconnectorInstance> { circuit.Devices.CircuitBreakerInstance }).Cbs.Single().Settings;
            // Trace: Ir 200 A; tr unset so 16 s; Isd 10 × Ir = 10 × 200 = 2000 A; instantaneous 15
            // × In = 15 × 250 = 3750 A.
            Assert.That(new[] { settings.ThermalILongThreshold, settings.ThermalTLongDelay, settings.MagneticIShortThreshold, settings.InstantaneousIInstantaneousThreshold },
                Is.EqualTo(new[] { 200d, 16, 2000, 3750 }).Within(0.01));
        }

        [Test]
        public void ATripUnitWithoutShortDelaySettingsIsSentWithNoShortDelayThreshold()
        {
            var panel = ElectricalElementCreator.Create3phPowerPanel(9003, "P11", new Point(), 400);
            // A thermal-magnetic unit: Ir and Ii only, its Isd text is empty.
            var circuit = TripUnitCircuit(panel, 9301, "TM-D", new TripUnit { Rating = 250, IrAsString = "0.8,0.9,1 x In", IiAsString = "10 x In" });

            // Built from the breaker alone, with no view model. Unset Ir is sent as the list's
            // largest, 1 × In = 250 A; the empty Isd as 0; Ii as 10 × 250 = 2500 A.
            var settings = CircuitBreakersRequest.GetCircuitBreakerRequest(new List<ISwitchDisconnectorInstance> { circuit.Devices.CircuitBreakerInstance }).Cbs.Single().Settings;
            Assert.That(new[] { settings.ThermalILongThreshold, settings.MagneticIShortThreshold, settings.InstantaneousIInstantaneousThreshold },
                Is.EqualTo(new[] { 250d, 0, 2500 }).Within(0.01));
        }

        [Test]
        public void ATripUnitBreakerIsRequestedWithTheInstantaneousThresholdItIsSetTo()
        {
            // Same panel and circuit ids as the previous test, allowed because TearDown clears the
            // data.
            var panel = ElectricalElementCreator.Create3phPowerPanel(9003, "P11", new Point(), 400);
            var circuit = TripUnitCircuit(panel, 9301, "Micrologic 2.2", new TripUnit { Rating = 250, IiAsString = "2,4,6,15 x In" });
            // Ii set to 4 In (1000 A), below the list's largest 15 In.
            circuit.Devices.CircuitBreakerInstance.TripUnitInstance.Ii = 1000;

            var settings = CircuitBreakersRequest.GetCircuitBreakerRequest(new List<ISwitchDisconnectorInstance> { circuit.Devices.CircuitBreakerInstance }).Cbs.Single().Settings;
            // The set 1000 A is sent, not the list's largest 15 × 250 = 3750 A.
            Assert.That(settings.InstantaneousIInstantaneousThreshold, Is.EqualTo(1000).Within(0.01));
        }

        private static IElectricalCircuit TripUnitCircuit(IElectricalPanel panel, int id, string tripUnitType, TripUnit tripUnit)
        {
            // The circuit joins the panel before its breaker is created; the lock is released when
            // the method returns, after the breaker is set.
            var circuit = ElectricalElementCreator.CreatePowerElectricalCircuit(id, PhasesNumber.Three, 400);
            panel.AddElectricalCircuit(circuit);
            using var refreshDevicesLock = new RefreshDevicesLock();
            // In here is 250 A, since both the unit's rating and the breaker's rated current are
            // 250; every "x In" setting multiplies it.
            circuit.Devices.CreateCircuitBreakerInstance(new TripUnitCircuitBreaker
            {
                DbProduct = new Product(),
                DbProductModel = new ProductModel { Range = "ComPacT", Name = "NSX" },
                DbPoles = new Poles { Name = Poles.P3 },
                PolesProtected = "3t,3d",
                TripUnitType = tripUnitType,
                RatedCurrent = 250,
                DbSeCompactBreakingCapacityCode = new SeCompactBreakingCapacityCode { Name = SeCompactBreakingCapacityCode.F },
                DbTripUnit = tripUnit
            });
            return circuit;
        }

        private static void Circuit(IElectricalPanel panel, int id, PhasesNumber phasesNumber, string poles, double ratedCurrent)
        {
            var circuit = ElectricalElementCreator.CreatePowerElectricalCircuit(id, phasesNumber, 400);
            panel.AddElectricalCircuit(circuit);
            using var refreshDevicesLock = new RefreshDevicesLock();
            // An Acti9 iC60N with curve C, whose poles and current come from the caller.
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
