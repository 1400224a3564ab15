/*
 * Registers a configuration for TripUnitCircuitBreaker that adds no mappings of its own.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using System.Data.Entity.ModelConfiguration;

namespace DraneDex.DevicesDataBase.Context.Initializer.Configurations
{
    public class TripUnitCircuitBreakerConfiguration : EntityTypeConfiguration<TripUnitCircuitBreaker>
    {
        public TripUnitCircuitBreakerConfiguration()
        {
        }
    }
}
