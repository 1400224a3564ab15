/*
 * Hosts a circuit's devices in a panel of a document built inside the test, separate from the base
 * class's document. That panel has body geometry and its circuit a catalogue breaker. The test
 * checks the slot parameters, the placement, the panel's assembly, reuse of the instance on a
 * second hosting, and designation and assembly renames. A parameterised test checks how
 * GetDeviceIdAsDouble encodes a product as a number.
 */
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.DevicesData.CircuitBreakers;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitData;
using DraneDex.RevitManagers.ElementHosting.Devices;
using DraneDex.Tests.RevitData;
using NUnit.Framework;
using Point = DraneDex.Model.Elements.Geometry.Point;

namespace DraneDex.Tests.RevitManagers
{
    /// <summary>
    /// 027 on a stand-in document: a circuit's devices written into the slots of its devices-set
    /// instance (the family 030 builds), kept in the panel's assembly and found again by owner.
    /// </summary>
    [TestFixture]
    public class HostDevicesTests : RevitDocumentTestBase
    {
        [Test]
        public void CircuitDevicesAreHostedInItsDevicesSetAndFoundAgainByOwner()
        {
            // The controller is disposed when the test method ends.
            using var hostDevicesController = new HostDevicesController();
            // This is a new document, not the base class's; it is registered with
            // DocumentController only after the model is built, so hosting works in this document.
            var document = new Document(new Application("2022"), "Project");
            var level = Level.Create(document, 10);
            var panelFamily = document.AddElement(new Family { Name = "Panel" });
            var panelSymbol = document.AddElement(new FamilySymbol { Name = "Panel" });
            panelSymbol.Family = panelFamily;
            // The panel's body: 1 ft wide, 0.3 ft deep, 2 ft high, its back on the location point.
            panelSymbol.Geometry.Add(new Solid(new XYZ(-0.5, 0, 0), new XYZ(0.5, 0.3, 2)));
            var panelInstance = document.AddElement(new FamilyInstance { Name = "P1", Symbol = panelSymbol, LevelId = level.Id, Location = new LocationPoint(new XYZ(5, 5, 10)) });
            // The model panel takes the instance's id; this is how hosting finds the panel's
            // family instance.
            var panel = ElectricalElementCreator.Create3phPowerPanel(panelInstance.Id.IntegerValue, "P1", new Point(), 400);
            // The circuit's id, 7, is the owner that GetDeviceInstancesSets searches by.
            var circuit = ElectricalElementCreator.CreatePowerElectricalCircuit(7, PhasesNumber.One, 230);
            panel.AddElectricalCircuit(circuit);
            circuit.CircuitNumber = "3";
            circuit.CircuitDesignation = "L3";
            // Single fails unless exactly one of the catalogue's curve breakers has this part
            // number.
            var c16 = DevicesController.GetProductModel(new SE_Acti9_iC60().Id).Devices.OfType<ICurveCircuitBreaker>()
                .Single(n => n.Product.PartNr == "A9F79116");
            circuit.Devices.CreateCircuitBreakerInstance(c16);
            circuit.Devices.CircuitBreakerDesignation = "QF3";
            DocumentController.Create(document);

            hostDevicesController.HostDevices(circuit.Devices);

            var sets = HostDevicesController.GetDeviceInstancesSets(document, circuit.Id);
            Assert.That(sets, Has.Count.EqualTo(1));
            var set = sets[0];
            string Text(string name) => set.LookupParameter(name).AsString();
            Assert.That((set.LookupParameter("Device 1").AsInteger(), Text("Device 1 - Designation"), Text("Device 1 - PartNr"), Text("Device 1 - Name")),
                Is.EqualTo((1, "QF3", "A9F79116", c16.Product.Name)));
            Assert.That(Text("Device 1 - Mass"), Is.EqualTo(c16.Product.Weight.ToString()));
            // Only a breaker was created, so slot 2 stays 0.
            Assert.That(set.LookupParameter("Device 2").AsInteger(), Is.EqualTo(0));
            Assert.That((set.get_Parameter(SytaDorSharedParameters.Circuit_Designation.Guid).AsString(), set.get_Parameter(SytaDorSharedParameters.Panel_Name.Guid).AsString()),
                Is.EqualTo(("L3", "P1")));
            // The devices set takes the panel's level.
            Assert.That(set.LevelId, Is.EqualTo(level.Id));
            // In the middle of the body, moved along the panel's width by slot: circuit 3 is
            // two slots (of 1 mm) to the left.
            var location = ((LocationPoint)set.Location).Point;
            // X is 5 − 2 / 304.8: two 1 mm slots, in feet. Y is 5 + 0.3 / 2 = 5.15, the middle of
            // the depth. Z is 10 + 2 / 2 = 11, the middle of the height.
            Assert.That(new[] { location.X, location.Y, location.Z }, Is.EqualTo(new[] { 5 - 2 / 304.8, 5.15, 11 }).Within(1e-9));

            var assembly = (AssemblyInstance)document.GetElement(panelInstance.AssemblyInstanceId);
            Assert.That(assembly.Name, Is.EqualTo("P1"));
            // SupersetOf allows other members too; the panel and every sub-component of the set
            // must be present.
            Assert.That(assembly.GetMemberIds(), Is.SupersetOf(new[] { panelInstance.Id }.Concat(set.GetSubComponentIds())));
            // The set instance carries eight sub-components.
            Assert.That(set.GetSubComponentIds(), Has.Count.EqualTo(8));

            // Hosting again reuses the instance; a new breaker designation reaches slot 1.
            circuit.Devices.CircuitBreakerDesignation = "QF9";
            hostDevicesController.HostDevices(circuit.Devices);
            // The list must hold exactly the first instance, so a second hosting created no new
            // set.
            Assert.That(HostDevicesController.GetDeviceInstancesSets(document, circuit.Id), Is.EqualTo(new[] { set }));
            Assert.That(Text("Device 1 - Designation"), Is.EqualTo("QF9"));

            // Designations and the assembly's name follow the circuit and the panel.
            circuit.CircuitDesignation = "L7";
            // Only the circuit designation is pushed to the set; the devices are not hosted again.
            hostDevicesController.SetElectricalCircuitDesignation(circuit);
            panel.Name = "P1a";
            // RenameAssembly takes the name from the model panel, so the name is changed there
            // first.
            hostDevicesController.RenameAssembly(panel);
            Assert.That((set.get_Parameter(SytaDorSharedParameters.Circuit_Designation.Guid).AsString(), assembly.Name), Is.EqualTo(("L7", "P1a")));
        }

        /// <summary>
        /// Worked numbers: 120 reversed is "021", giving 42.021; 12 reversed is "21", giving 42.21.
        /// A trailing zero becomes a leading zero after the point.
        /// </summary>
        [TestCase(42, 120, 42.021)]
        [TestCase(42, 12, 42.21)]
        public void DeviceIdIsTheModelIdWithTheProductIdDigitsReversedAfterThePoint(int modelId, int productId, double expected)
        {
            // Only the product id and the model id are filled in; the expected value depends only
            // on these two.
            var product = new Product { Id = productId, DbProductModel = new ProductModel { Id = modelId } };

            Assert.That(new HostDevicesController().GetDeviceIdAsDouble(product), Is.EqualTo(expected));
        }
    }
}
