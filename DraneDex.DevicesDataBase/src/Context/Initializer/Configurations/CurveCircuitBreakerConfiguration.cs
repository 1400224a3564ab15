/*
 * Makes the curve of each CurveCircuitBreaker required in the Entity Framework model, so its
 * foreign key cannot be null.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using System.Data.Entity.ModelConfiguration;

namespace DraneDex.DevicesDataBase.Context.Initializer.Configurations
{
    public class CurveCircuitBreakerConfiguration : EntityTypeConfiguration<CurveCircuitBreaker>
    {
        public CurveCircuitBreakerConfiguration()
        {
            HasRequired(n=>n.DbCurve);
        }
    }
}
