/*
 * Supplies SytaDorController with minimal services so the model can be built without a host
 * application. Six factory methods return no-op stubs: the update controller, JSON converter,
 * calculator, host devices controller, warnings controller and settings. The rest return null.
 * Every stub method shown either does nothing or returns null or 0. Model code running under these
 * tests therefore keeps whatever values the fixture data assigned, and no calculation, update
 * propagation or host-side work takes place.
 */
using System;
using DraneDex.Model.Interfaces;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Settings;

namespace DraneDex.Model.Elements.Tests.Stubs
{
    /// <summary>
    /// Test factory handed to SytaDorController.Create. Services the tests never reach return null,
    /// so any code path that asks for one of those gets null and must not be exercised by these
    /// tests.
    /// </summary>
    public class StubControllersFactory : IControllersFactory
    {
        public IBuildingData CreateBuildingData() => null;
        public ICableRoutingController CreateCableRoutingController() => null;
        /// <summary>
        /// The deviceController argument is ignored, and no devices manager is ever produced.
        /// </summary>
        public IDevicesManager CreateDevicesManager(IDevicesController deviceController) => null;
        /// <summary>
        /// Each call creates a new stub instance; nothing is shared between calls.
        /// </summary>
        public IDeviceToJsonConverter CreateDeviceToJsonConverter() => new StubDeviceToJsonConverter();
        public IElectricalCalculator CreateElectricalCalculator() => new StubElectricalCalculator();
        public IElectricalEquipmentSelector CreateElectricalEquipmentSelector() => null;
        public IElectricalSettings CreateElectricalSettingsController() => new StubElectricalSettings();
        public IFamilyLoader CreateFamilyLoader() => null;
        public IHostDevicesController CreateHostDevicesController() => new StubHostDevicesController();
        public IPreviewController CreatePreviewController() => null;
        public IRevitElementController CreateRevitElementController() => null;
        public IRevitFamiliesData CreateRevitFamiliesData() => null;
        public IReportDirector CreateReportDirector() => null;
        public ISaveable CreateLoadClassificationController() => null;
        public IScheduleController CreateScheduleController() => null;
        public ISettingStorage CreateSettingStorage() => null;
        public ISheetsData CreateSheetsData() => null; 
        public ISpareCircuitsController CreateSpareCircuitsController() => null;
        public IUpdateController CreateUpdateController() => new StubUpdateController();
        public IWarningsController CreateWarningsController() => new StubWarningsController();
    }

    /// <summary>
    /// All five methods are empty. Property changes, load classification updates and trace element
    /// updates are accepted but change nothing, so the model's state after any edit is only what
    /// the edit itself set.
    /// </summary>
    public class StubUpdateController : IUpdateController
    {
        public void ClearModifyParameters()
        {
        }
        public void UpdateLoadClassification()
        {
        }
        public void UpdateLockedElementPropertyNames()
        {
        }
        public void UpdateProperty(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// The isInternalUnit flag, true by default, has no effect because the body is empty.
        /// </summary>
        public void UpdateTraceElement(ITraceElement traceElement, string propertyName, bool isInternalUnit = true)
        { 
        }
    }

    /// <summary>
    /// Both Convert overloads return null, and both GetDevicesFromJson overloads leave the
    /// container untouched. Serializing devices yields null, and loading from JSON adds no devices.
    /// </summary>
    public class StubDeviceToJsonConverter : IDeviceToJsonConverter
    {
        public string Convert(Interfaces.Devices.IDeviceContainer deviceContainer)
        {
            return null;
        }
        public string Convert(Interfaces.Devices.IElectricalDeviceContainer electricalDeviceContainer)
        {
            return null;
        }
        public void GetDevicesFromJson(IDevicesManager devicesManager, Interfaces.Devices.IElectricalDeviceContainer electricalDeviceContainer, string json)
        {
        }
        public void GetDevicesFromJson(IDevicesManager devicesManager, Interfaces.Devices.IDeviceContainer deviceContainer, string json)
        {
        }
    }

    /// <summary>
    /// Every void member is empty and every double-returning member returns 0. Loads, currents,
    /// voltage drops and short-circuit values on circuits stay at whatever the fixture data set,
    /// and rebalancing moves nothing between phases.
    /// </summary>
    public class StubElectricalCalculator : IElectricalCalculator
    {
        public void CalculateAllCircuitsParameters()
        {
        }
        public void SetApparentLoad(IElectricalThreePhases threePhases)
        {
        }
        public void CalculateCircuitParameters(IElectricalCircuit electricalCircuit)
        {
        }
        public void CalculateCircuitParameters(IResistanceReactance resistanceReactance)
        {
        }
        public void CalculateAllChildLoads(IElectricalPanel electricalPanel)
        {
        }
        public void CalculateAllLoads()
        {
        }
        /// <summary>
        /// Reports zero asymmetry for every set of phases, so any check comparing asymmetry against
        /// a limit sees perfectly balanced phases.
        /// </summary>
        public double GetAsymmetry(IElectricalThreePhases threePhases)
        {
            return 0;
        }
        /// <summary>
        /// Returns 0 for every phase, whatever the phase argument is.
        /// </summary>
        public double GetPhaseEstimateCurrent(IElectricalThreePhases threePhases, Interfaces.Electrical.Enums.Phase phase)
        {
            return 0; 
        }
        public void CalculateShortCurrent(IPowerElectrical powerElectrical)
        {
        }
        public void CalculateLoad(IElectrical electrical)
        {
        }
        public void CalculateEstimateCurrent(IPowerElectrical powerElectrical)
        {
        }
        public void CalculateEstimateCurrent(IElectricalThreePhases threePhases, Interfaces.Electrical.Enums.Phase phase)
        {
        }
        public void CalculateEstimateCurrents(IElectricalThreePhases threePhases)
        {
        }
        public void SetElementApparentLoad(IElectricalThreePhases threePhases)
        {
        }
        public void CalculateEstimateTrueLoad(IElectricalThreePhases threePhases)
        {
        }
        public void CalculateEstimateTrueLoad(IPowerElectrical powerElectrical)
        {
        }
        public void CalculateLoads(IElectricalPanel electricalPanel)
        {
        }
        public void SetTrueLoad(IElectricalThreePhases threePhases)
        {
        }
        public void CalculateVoltageDrop(IPowerElectrical powerElectrical)
        {
        }
        public void CheckAllVoltageDrop()
        {
        }
        public double GetEstimateCurrent(IElectricalThreePhases threePhases)
        {
            return 0;
        }
        /// <summary>
        /// Both GetTrippingCurrent overloads return 0, for curve circuit breakers and for switch
        /// disconnectors alike.
        /// </summary>
        public double GetTrippingCurrent(Interfaces.Devices.ICurveCircuitBreaker curveCircuitBreaker)
        {
            return 0;
        }
        public double GetTrippingCurrent(Interfaces.Devices.ISwitchDisconnector circuitBreaker)
        {
            return 0;
        }
        /// <summary>
        /// Neither RebalanceLoad overload uses its mode or tolerancePercent, so phase assignments
        /// in the model are never changed.
        /// </summary>
        public void RebalanceLoad(Interfaces.Enums.Devices.RebalanceLoadMode rebalanceLoadMode, double tolerancePercent)
        {
        }
        public void RebalanceLoad(IElectricalPanel electricalPanel, Interfaces.Enums.Devices.RebalanceLoadMode rebalanceLoadMode, double tolerancePercent)
        {
        }
        public void CalculateParentLoads(IPowerElectrical powerElectrical)
        {
        }
        public void CalculateParentEstimateLoads(IPowerElectrical powerElectrical)
        {
        }
        public void ReCalculateEstimateTrueLoad(IElectricalCircuit electricalCircuit)
        {
        }
        public void ReCalculateEstimateTrueLoad(IElectricalPanel electricalPanel, double value, double oldValue)
        {
        }
        /// <summary>
        /// The design temperature value is discarded; no later calculation can see it.
        /// </summary>
        public void SetDesignTemperature(double value)
        {
        }
        public void SetEstimateCurrent(IElectricalThreePhases threePhases)
        {
        }
    }

    /// <summary>
    /// Implements IDisposable alongside IHostDevicesController; Dispose is empty, so disposing it
    /// releases nothing.
    /// </summary>
    public class StubHostDevicesController : IHostDevicesController, IDisposable
    {
        public void Dispose()
        {
        }
        public void HostDevices(Interfaces.Devices.IDeviceContainer deviceContainer)
        {
        }
        public void HostDevices(IElectricalPanel electricalPanel)
        {
        }
        public void RefreshAssembly(IElectricalPanel electricalPanel)
        {
        }
        public void RenameAssembly(IElectricalPanel electricalPanel)
        {
        }
        public void RenameAssemblies()
        {
        }
        public void SetDeviceParameters(IElectrical electrical)
        {
        }
        /// <summary>
        /// Designations are never written, so circuits and devices keep the designations the
        /// fixture data gave them.
        /// </summary>
        public void SetElectricalCircuitDesignation(IElectricalCircuit electricalCircuit)
        {
        }
        public void SetPowerElectricalDevicesDesignation(Interfaces.Devices.IElectricalDeviceContainer deviceContainer, Interfaces.Devices.IDevice device)
        {
        }
        /// <summary>
        /// Returns 0 for every product, so any id obtained through this stub is 0 and cannot tell
        /// products apart.
        /// </summary>
        public double GetDeviceIdAsDouble(Interfaces.Devices.IProduct product)
        {
            return 0;
        }
    }
}
