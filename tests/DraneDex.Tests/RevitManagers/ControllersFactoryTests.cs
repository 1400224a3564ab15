/*
 * Replays the cable-routing command's steps by hand, with the host-side ControllersFactory behind
 * SytaDorController. It checks the cable length written into C1's shared parameter, that loads
 * were calculated, and the concrete service types the factory placed on SytaDorController. The
 * steps run in a fixed order: parameter check, host mode, cleared update list, service types,
 * update lock, data conversion, loads, trace networks and routing.
 */
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Controllers.ElectricalCalculations;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.Settings;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.RevitManager.DataConverters;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManager.DataConverters.Electrical.Builders;
using DraneDex.RevitManager.DataUpdater;
using DraneDex.RevitManagers.CableRouting;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.ElementHosting.Devices;
using DraneDex.RevitManagers.Reports;
using DraneDex.RevitManagers.Schedules;
using DraneDex.Tests.RevitData;
using NUnit.Framework;
using SharedParametersChecking = DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;

namespace DraneDex.Tests.RevitManagers
{
    /// <summary>
    /// 026's ControllersFactory handed to SytaDorController.Create inside the document and device
    /// database scopes, as 001's commands open them, on the stand-in document.
    /// </summary>
    [TestFixture]
    public class ControllersFactoryTests : RevitDocumentTestBase
    {
        /// <summary>
        /// Swaps the base class's NonRevitControllersFactory for the host factory, so SetUp creates
        /// the Revit-side services this test checks.
        /// </summary>
        protected override IControllersFactory ControllersFactory => new ControllersFactory();

        [Test]
        public void CableRoutingCommandRunsThroughTheServicesOfTheFactory()
        {
            // CalculateCableRoutingCommand: its shared-parameter check, the GetCableLengthCalculateData
            // conversion beneath its progress bar, then the route calculation, in the host with
            // updates locked.
            Assert.That(SharedParametersChecking.CableRouting.Check(Document.Document), Is.True);
            // The Parameter is fetched now and read after routing; the length is expected to have
            // been written into this same object.
            var length = Document.C1.get_Parameter(SytaDorSharedParameters.Cable_Length.Guid);
            StartConfiguration.IsRevitMode = true;
            var initialData = new ElectricalInitialData(ElectricalConverterMode.GetCableLengthCalculateData);
            // The update controller's list of modified parameters is cleared before the routing
            // data is built.
            SytaDorController.UpdateController.ClearModifyParameters();
            SytaDorController.CableRoutingController.AllServiceTypes();
            UpdateLock.Lock();
            ElectricalData.DemandFactors.AddRange(ElectricalConverter.CreateDemandFactors());
            ElectricalData.LoadClassifications.AddRange(ElectricalConverter.CreateLoadClassifications());
            // Saved load classifications are loaded only after the document's classifications have
            // been added.
            SytaDorController.LoadClassificationSaveController.Load();
            foreach (var electricalSystem in initialData.ElectricalSystems)
                ElectricalConverter.CreateElectricalCircuit(electricalSystem);
            new PanelsBuilder(initialData).CreatePanels();
            // Loads are calculated before the trace networks and the routing; the TrueLoad
            // assertion below depends on this step.
            SytaDorController.ElectricalCalculator.CalculateAllLoads();
            // Trace networks are built from the converted circuits and panels, and CalculateAll
            // routes over them.
            TraceNetworkConverter.CreateTraceNetworks();
            SytaDorController.CableRoutingController.CalculateAll();

            // C1 runs 1 ft to tray T1, 10 ft in it and 3 ft to P1 (see CableRoutingTests), with the
            // document's default reserve of 10 %: 15.4 ft.
            Assert.That(length.AsDouble(), Is.EqualTo(15.4).Within(1e-9));
            Assert.That(ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue).PowerElectrical.TrueLoad, Is.GreaterThan(0));
            // Compares exact runtime types pairwise and in order. A subclass, or a non-Revit
            // implementation, would fail the test.
            Assert.That(new object[]
            {
                SytaDorController.UpdateController, SytaDorController.CableRoutingController, SytaDorController.ElectricalCalculator,
                SytaDorController.SettingStorage, SytaDorController.ReportDirector, SytaDorController.HostDevicesController,
                SytaDorController.ScheduleController
            }.Select(n => n.GetType()), Is.EqualTo(new[]
            {
                typeof(UpdateController), typeof(CableRoutingController), typeof(ElectricalCalculator), typeof(SettingStorage),
                typeof(ReportDirector), typeof(HostDevicesController), typeof(ScheduleController)
            }));
        }
    }
}
