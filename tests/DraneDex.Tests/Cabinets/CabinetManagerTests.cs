using System;
using System.IO;
using System.Linq;
using DraneDex.Controllers.Cabinets;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common;
using DraneDex.Resources.Common.NkuSelector;
using DraneDex.Tests.RevitData;
using NkuSelector.Context;
using NUnit.Framework;

namespace DraneDex.Tests.Cabinets
{
    /// <summary>
    /// 003's cabinet selection on the shared base, whose engine the panels' circuits check their
    /// breakers with, as in a run without the host.
    /// </summary>
    [TestFixture]
    public class CabinetManagerTests : RevitDocumentTestBase
    {
        private static int _id;

        [OneTimeSetUp]
        public void SeedCatalogue()
        {
            // As the add-in's start sets it; the first context seeds the catalogue for the run.
            NkuSchemeSetting.ConnectionString = Path.Combine(AssemblyHelper.ExecutingAssemblyDirectory, AppInfo.NkuSchemeName);
            using (var context = new NkuContext())
                context.Database.Initialize(false);
        }

        [Test]
        public void DistributionPanelTakesTheSmallestCabinetForItsRails()
        {
            // 160 A is raised to the mode's 250 A; 16 x 6 modules + 20 % = 116 modules need 3
            // rails: ПР-4 (Prisma Plus G, floor) has 3 rails of 24, ПР-5 only 2.
            var panel = CreatePanel(160, CabinetPowerConnection.Cable, 16, 25, DeviceSize.CreateMm9(6));

            Select(panel);

            Assert.That(PartNrs(panel), Is.EqualTo(new[] { "ШЭ-ПР-4-250-УХЛ4" }));
            Assert.That(((PowerCabinet)panel.Cabinets[0]).BusCurrent, Is.EqualTo(250));
        }

        [Test]
        public void MainPanelOnBuswayTakesTheBusbarInlet()
        {
            // 800 A takes the main mode; the only 800 A busbar inlet with exactly two 630 A
            // outputs is ВШ-2; the sectional cabinet (С-24, neighbour) is not a panel cabinet.
            var panel = CreatePanel(800, CabinetPowerConnection.Busway, 2, 630, DeviceSize.CreateAmp630());

            Select(panel);

            Assert.That(PartNrs(panel), Is.EqualTo(new[] { "ШЭ-ВШ-2-8-У3" }));
            Assert.That(((PowerCabinet)panel.Cabinets[0]).BusCurrent, Is.EqualTo(800));
        }

        [Test]
        public void ChosenMainModeAddsLineCabinetsForTheOutputs()
        {
            // The main mode chosen for a 250 A panel (its current alone gives the distribution
            // mode) raises it to 630 A: ВК-3 (5 x 250 A) with a bare sectional cabinet and ЛП-10
            // (2 x 630 A, 4 x 250 A) cover 2 x 630 A and 6 x 250 A with the least surplus.
            var panel = CreatePanel(250, CabinetPowerConnection.Cable, 2, 160, DeviceSize.CreateAmp630());
            AddCircuits(panel, 6, 100, DeviceSize.CreateAmp250());
            panel.CabinetSettings.PowerCabinetMode = CabinetManager.PowerCabinetModes
                .First(n => n.PowerElectricalPanelType == PowerElectricalPanelType.MainDistributionPanel);

            Select(panel);

            Assert.That(PartNrs(panel), Is.EqualTo(new[] { "ШЭ-ВК-3-6-У3", "ШЭ-ЛП-10-6-У3" }));
            Assert.That(((PowerCabinet)panel.Cabinets[0]).BusCurrent, Is.EqualTo(630));
        }

        [Test]
        public void GroupPanelTakesAPragmaCabinet()
        {
            // 16 A gives the 63 A group mode; 12 x 4 modules + 20 % = 58 modules (29 wide) need 2
            // rails: ЩО-11 (Pragma 3x24, wall) gives 48 modules, ЩО-4 and ЩО-8 3 rails of 13.
            var panel = CreatePanel(0, CabinetPowerConnection.Cable, 12, 16, DeviceSize.CreateMm9(4));

            Select(panel);

            Assert.That(PartNrs(panel), Is.EqualTo(new[] { "ШЭ-ЩО-11-63-УХЛ3.1" }));
        }

        [Test]
        public void GroupPanelTakesTheTwoRowPragmaWithOneFreeRowOf18()
        {
            // 12 x 2 modules + 20 % = 29 modules (14 wide) on 1 rail: ЩО-6 (Pragma 2x18) keeps a
            // full row of 18 beside its inlet, less surplus than the 1 x 24 and 2 x 24 cabinets.
            var panel = CreatePanel(0, CabinetPowerConnection.Cable, 12, 16, DeviceSize.CreateMm9(2));

            Select(panel);

            Assert.That(PartNrs(panel), Is.EqualTo(new[] { "ШЭ-ЩО-6-63-УХЛ3.1" }));
        }

        [Test]
        public void ConvertedPanelTakesACabinet()
        {
            // P1 as 024 reads it, with no setting of its supply: fed by cable, and with no
            // breakers yet in the 63 A group mode, so the smallest Pragma (1 x 13) as by hand.
            Convert();
            var panel = ElectricalData.GetElectricalPanel(Document.P1.Id.IntegerValue);

            Select(panel);

            Assert.That(PartNrs(panel), Is.EqualTo(new[] { "ШЭ-ЩО-1-63-УХЛ3.1" }));
        }

        [Test]
        public void PanelTheCatalogueCannotBuildKeepsItsCabinets()
        {
            // No 125 A cabinet (Prisma Pack) has 630 A outputs.
            var panel = CreatePanel(125, CabinetPowerConnection.Cable, 3, 100, DeviceSize.CreateAmp630());
            CabinetManager.AddCabinetByPartNr(panel, "ШЭ-ЩРО-1-125-УХЛ3.1");

            var exception = Assert.Throws<NullReferenceException>(() => Select(panel));

            Assert.That(exception.Message, Is.EqualTo("response"));
            Assert.That(PartNrs(panel), Is.EqualTo(new[] { "ШЭ-ЩРО-1-125-УХЛ3.1" }));
        }

        [Test]
        public void CabinetByPartNrIsNamedAfterItsKindAndFirstSize()
        {
            // ЛП-10-6: a 630 A line cabinet whose first size is 2000 high, 650 wide, 800 deep.
            var cabinet = (PowerCabinet)CabinetManager.GetCabinetByPartNr("ШЭ-ЛП-10-6-У3");

            Assert.That(cabinet.Product.Name, Is.EqualTo($"{NkuNames.Line} 2000x650x800"));
            Assert.That(cabinet.BusCurrent, Is.EqualTo(630));
        }

        private static void Select(IElectricalPanel panel)
        {
            CabinetManager.SetPowerCabinetMode(panel);
            CabinetManager.SelectNku(panel);
        }

        private static string[] PartNrs(IElectricalPanel panel) => panel.Cabinets.Select(n => n.Product.PartNr).ToArray();

        /// <summary>
        /// Devices are set under the refresh lock, as stored devices are restored.
        /// </summary>
        private static IElectricalPanel CreatePanel(double inletCurrent, CabinetPowerConnection connection, int circuits, double circuitCurrent, DeviceSize size)
        {
            var panel = ElectricalElementCreator.Create3phPowerPanel(++_id, "Panel", new Point(), 400);
            panel.PowerElectricalPanel.PowerCabinetSettings.CabinetPowerConnection = connection;
            if (inletCurrent > 0)
            {
                using (new RefreshDevicesLock())
                    panel.Devices.CreateCircuitBreakerInstance(CreateBreaker(inletCurrent, DeviceSize.CreateUndefined()));
            }

            AddCircuits(panel, circuits, circuitCurrent, size);
            return panel;
        }

        private static void AddCircuits(IElectricalPanel panel, int count, double ratedCurrent, DeviceSize size)
        {
            using var refreshDevicesLock = new RefreshDevicesLock();
            for (var i = 0; i < count; i++)
            {
                var circuit = ElectricalElementCreator.Create3phPowerCircuit(++_id, 400);
                circuit.Devices.CreateCircuitBreakerInstance(CreateBreaker(ratedCurrent, size));
                panel.AddElectricalCircuit(circuit);
            }
        }

        private static CurveCircuitBreaker CreateBreaker(double ratedCurrent, DeviceSize size) =>
            new CurveCircuitBreaker
            {
                RatedCurrent = ratedCurrent,
                DbDeviceSize = size,
                DbProduct = new Product(),
                DbProductModel = new ProductModel(),
                DbCurve = new Curve()
            };
    }
}
