/*
 * Builds a CurveRequest from switch-disconnector instances. For each instance, a factory is chosen
 * by the breaker's interface, its getters fill one Cb, and that Cb is added to the request.
 * Instances whose breaker is neither a curve nor a trip-unit breaker get no factory and are
 * skipped. The request can therefore hold fewer breakers than inputs, or none for an empty list.
 */
using System.Collections.Generic;
using DraneDex.Curves.Api.Request;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Curves.Plot.Requests.CbAbstractFactory;
using DraneDex.Curves.Plot.Requests.CbAbstractFactory.ConcreteFactory;

namespace DraneDex.Curves.Plot.Requests
{
    public class CircuitBreakersRequest
    {
        public static CurveRequest GetCircuitBreakerRequest(List<ISwitchDisconnectorInstance> switchDisconnectorInstances)
        {
            var request = new CurveRequest();

            foreach (var instance in switchDisconnectorInstances)
            {
                var cb = GetCb(instance);
                if (cb != null) request.AddCircuitBreaker(cb);
            }

            return request;
        }

        private static Cb? GetCb(ISwitchDisconnectorInstance switchDisconnectorInstance)
        {
            var factory = GetSwitchDisconnectorFactory(switchDisconnectorInstance);
            if (factory is null) return null;
            // The getters run in this order. For trip-unit breakers, GetSettings also updates the
            // trip unit's own values as a side effect.
            var cb = new Cb
            {
                Designation = factory.GetDesignation(),
                Poles = factory.GetPoles(),
                ProtectionDesignation = factory.GetProtectionDesignation(),
                ProtectionRating = factory.GetProtectionRating(),
                Range = factory.GetRange(),
                Rating = factory.GetRating(),
                Settings = factory.GetSettings(),
                Owner = factory.GetOwner()
            };
            return cb;
        }

        private static AbstractFactory? GetSwitchDisconnectorFactory(ISwitchDisconnectorInstance switchDisconnectorInstance)
        {
            var switchDisconnector = switchDisconnectorInstance?.SwitchDisconnector;
            switch (switchDisconnector)
            {
                // Cases are tested in order, so a breaker implementing both interfaces gets a
                // CurveFactory. A null instance gives a null breaker and falls to the default
                // case.
                case ICurveCircuitBreaker:
                    return new CurveFactory(switchDisconnectorInstance!);

                case ITripUnitCircuitBreaker:
                    return new TripUnitFactory(switchDisconnectorInstance!);
                default:
                    return null;
            }
        }
    }
}
