/*
 * Base for factories that each read one switch-disconnector instance and return every field of a
 * Cb entry through its own getter. The constructor keeps the instance and casts its Device once,
 * so each subclass shares both. GetOwner passes the instance's Owner through unchanged.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Curves.Api.Request;

namespace DraneDex.Curves.Plot.Requests.CbAbstractFactory
{
    public abstract class AbstractFactory
    {
        protected ISwitchDisconnectorInstance SwitchDisconnectorInstance { get; }
        protected ISwitchDisconnector SwitchDisconnector { get; }

        protected AbstractFactory(ISwitchDisconnectorInstance switchDisconnectorInstance)
        {
            SwitchDisconnectorInstance = switchDisconnectorInstance;
            // The as-cast yields null when Device does not implement ISwitchDisconnector.
            SwitchDisconnector = switchDisconnectorInstance.Device as ISwitchDisconnector;
        }

        public abstract string GetDesignation();

        public abstract string GetPoles();

        public abstract string GetProtectionDesignation();

        public abstract int GetProtectionRating();

        public abstract string GetRange();

        public abstract double GetRating();

        public abstract Settings GetSettings();
        public IElement? GetOwner()
        {
            return SwitchDisconnectorInstance.Owner;
        }
    }
}
