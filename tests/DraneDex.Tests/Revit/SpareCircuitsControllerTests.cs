/*
 * Follows spare circuits through SpareCircuitsController, backed by a SettingStorage on the
 * document. Each spare is created both in the panel model and as an ElectricalSystem, then its
 * breaker, designation and phase are saved, read into a new circuit, and the spare is deleted. The
 * document's setting family first gets an empty SpareCircuits size table, imported in a
 * transaction, so the storage has a table to hold the rows. SaveParameters is followed by Save
 * before a second controller reads the values, and Delete is followed by Save before the removal
 * is checked.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Controllers;
using DraneDex.DevicesData.CircuitBreakers;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.Settings;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.Resources.Common;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Electrical;
using DraneDex.Tests.RevitData;
using NUnit.Framework;
using CircuitType = DraneDex.Model.Interfaces.Electrical.Enums.CircuitType;
using Point = DraneDex.Model.Elements.Geometry.Point;

namespace DraneDex.Tests.Revit
{
    /// <summary>
    /// Spare circuits: made in the panel on the stand-in document and in the model, their breaker,
    /// designation and phase kept in the document's setting storage and read back, then deleted.
    /// </summary>
    [TestFixture]
    public class SpareCircuitsControllerTests : RevitDocumentTestBase
    {
        [Test]
        public void SpareIsCreatedInBothItsParametersAreStoredAndReadBackAndDeleteRemovesIt()
        {
            var document = new Document(new Application("2022"), "Project");
            DocumentController.Create(document);
            var panelInstance = document.AddElement(new FamilyInstance { Name = "P1" });
            // The model panel is tied to the instance through its integer id, with a voltage of
            // 230.
            var panel = ElectricalElementCreator.Create3phPowerPanel(panelInstance.Id.IntegerValue, "P1", new Point(), 230);
            // The add-in's setting-family template holds its setting tables; the placeholder
            // family here holds none, so the spare-circuit table is put in first.
            new TableController(document, AppInfo.SettingFamilyName);
            // Finds the setting family by name; First throws if no family has that name.
            var family = new FilteredElementCollector(document).OfClass(typeof(Family)).First(n => n.Name == AppInfo.SettingFamilyName);
            using (var transaction = new Transaction(document, "Setting table"))
            {
                transaction.Start();
                // The size table manager is created before it is fetched and used, and both run
                // inside the open transaction.
                FamilySizeTableManager.CreateFamilySizeTableManager(document, family.Id);
                FamilySizeTableManager.GetFamilySizeTableManager(document, family.Id).ImportSizeTable(document,
                    StorageCsvManager.CreateTable("SpareCircuits", new List<ISettingItem>()), new FamilySizeTableErrorInfo());
                transaction.Commit();
            }
            var settingStorage = new SettingStorage(document);
            var controller = new SpareCircuitsController(settingStorage);

            controller.Create(panel, PhasesNumber.One);
            // One single-pole spare and one three-pole spare.
            controller.Create(panel, PhasesNumber.Three);

            var spares = new FilteredElementCollector(document).OfClass(typeof(ElectricalSystem)).Cast<ElectricalSystem>().ToList();
            // The circuit numbers 1 and 2 follow the order of creation, and the pole counts match
            // the phase counts 1 and 3.
            Assert.That(spares.Select(n => (n.CircuitType, n.BaseEquipment, n.CircuitNumber, n.PolesNumber)),
                Is.EqualTo(new[] { (Autodesk.Revit.DB.Electrical.CircuitType.Spare, panelInstance, "1", 1), (Autodesk.Revit.DB.Electrical.CircuitType.Spare, panelInstance, "2", 3) }));
            var spare = panel.ElectricalCircuits.First();
            // The model circuit shares the Revit system's id and the panel's 230 V, and is typed
            // as a spare.
            Assert.That((spare.Id, spare.CircuitType, spare.PowerElectrical.Voltage), Is.EqualTo((spares[0].Id.IntegerValue, CircuitType.Spare, 230.0)));
            // The global circuit list equals the panel's circuits.
            Assert.That(ElectricalData.ElectricalCircuits, Is.EqualTo(panel.ElectricalCircuits));

            // A breaker is picked from the product data by part number; Single throws if that
            // number is absent or appears twice.
            var c16 = DevicesController.GetProductModel(new SE_Acti9_iC60().Id).Devices.OfType<ICurveCircuitBreaker>()
                .Single(n => n.Product.PartNr == "A9F79116");
            spare.Devices.CreateCircuitBreakerInstance(c16);
            spare.CircuitDesignation = "QF7";
            spare.PowerElectrical.Phase = Phase.L2;
            controller.SaveParameters(panel.ElectricalCircuits);
            controller.Save();

            // As when the document is read again: a new circuit gets what the storage kept.
            var restored = ElectricalElementCreator.CreateSpareElectricalCircuit(spare.Id, PhasesNumber.One, 230);
            // A new controller over a new SettingStorage, so only what Save persisted can reach
            // the restored circuit.
            new SpareCircuitsController(new SettingStorage(document)).LoadParameters(restored);
            Assert.That(restored.Devices.CircuitBreakerInstance.Device.Product.PartNr, Is.EqualTo("A9F79116"));
            Assert.That((restored.CircuitDesignation, restored.PowerElectrical.Phase), Is.EqualTo(("QF7", Phase.L2)));

            controller.Delete(spare);
            controller.Save();
            // After Delete and Save, the Revit system is gone from the document.
            Assert.That(document.GetElement(spares[0].Id), Is.Null);
            Assert.That(panel.ElectricalCircuits.Concat(ElectricalData.ElectricalCircuits), Has.None.EqualTo(spare));
            // Loading the circuit's row from the SpareCircuits table now gives null.
            Assert.That(settingStorage.LoadSetting("SpareCircuits", spare.Id), Is.Null);
        }
    }
}
