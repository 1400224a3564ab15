/*
 * Wraps a device as a switch-disconnector instance. The constructor rejects a null device or one
 * that is not a switch disconnector, keeps the typed reference, and creates a trip-unit instance
 * only when the device is a TripUnitCircuitBreaker.
 */
using System;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Devices
{
    public class SwitchDisconnectorInstance : DeviceInstance, ISwitchDisconnectorInstance
    {
        public SwitchDisconnectorInstance(IDevice device, int id) : base(device, id)
        {
            if (device == null) throw new NullReferenceException("device is NULL");
            SwitchDisconnector = device as ISwitchDisconnector ?? throw new InvalidCastException("device is not SwitchDisconnector");
            CreateTripUnitInstance();
        }

        public ISwitchDisconnector SwitchDisconnector { get; }

        private void CreateTripUnitInstance()
        {
            // For any other switch disconnector, TripUnitInstance stays null unless a caller sets
            // it later.
            if (SwitchDisconnector is TripUnitCircuitBreaker tripUnitCircuitBreaker)
                TripUnitInstance = new TripUnitInstance(tripUnitCircuitBreaker.TripUnit);
        }

        public ITripUnitInstance TripUnitInstance { get; set; }
    }
}
