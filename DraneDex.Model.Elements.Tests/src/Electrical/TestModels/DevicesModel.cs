/*
 * Builds one single-phase power circuit for device tests and fits it with devices sized by the
 * three module counts. A curve circuit breaker is always installed. The auxiliary contact and the
 * contactor are built on every call but attached only when their module count is above zero: the
 * contact goes onto the breaker instance, the contactor onto the circuit as an additional device.
 */
using System.Collections.Generic;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels
{
    public class DevicesModel
    {
        #region Electrical
        private const double Voltage = 230;

        public static IElectricalCircuit CreateTestPowerElectricalCircuit(int moduledNumberOfCircuitBreaker,
            int modulesNumberOfCircuitAdditional, int modulesNumberOfAuxiliary)
        {
            var contactor = new Contactor
            {
                DbDeviceSize = DeviceSize.CreateMm9(modulesNumberOfCircuitAdditional)
            };

            var auxiliaryContact = new AuxiliaryContact
            {
                DbDeviceSize = DeviceSize.CreateMm9(modulesNumberOfAuxiliary)
            };

            // The product, product model and curve are fresh default objects, so breaker tests get
            // non-null references without any particular catalogue data.
            var curveCircuitBreaker = new CurveCircuitBreaker
            {
                DbDeviceSize = DeviceSize.CreateMm9(moduledNumberOfCircuitBreaker),
                DbProduct = new Product(),
                DbProductModel = new ProductModel(),
                DbCurve = new Curve()
            };

            var electricalCircuit =
                ElectricalElementCreator.Create1phPowerCircuit(1000, Voltage);
            // Must run before the read on the next line, which picks up the breaker instance this
            // call creates from the template.
            electricalCircuit.Devices.CreateCircuitBreakerInstance(curveCircuitBreaker);

            var circuitBreakerInstance = electricalCircuit.Devices.CircuitBreakerInstance;

            if (modulesNumberOfAuxiliary > 0)
            {
                // The auxiliary contact is attached to the breaker instance, not to the circuit's
                // own device list.
                circuitBreakerInstance.AddAuxiliaryDevices(new List<IDeviceInstance>
                {
                    auxiliaryContact.CreateDeviceInstance()
                });
            }

            if (modulesNumberOfCircuitAdditional > 0)
                electricalCircuit.Devices.AddAdditionalDevice(contactor.CreateDeviceInstance());

            return electricalCircuit;
        }
        #endregion
    }
}
