/*
 * Puts a unique database index on Name of EarthLeakageProtectionClass, so saving two classes with
 * the same name fails.
 */
using DraneDex.Model.Elements.Devices;
using System.Data.SqlTypes;

namespace DraneDex.DevicesDataBase.Context.Initializer.Configurations
{
    public class EarthLeakageProtectionClassConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<Model.Elements.Devices.EarthLeakageProtectionClass>
    {


        public EarthLeakageProtectionClassConfiguration()
        {
            HasIndex(n => n.Name).IsUnique();
        }
    }
}
