/*
 * Configures the Entity Framework mappings of AbstractElectricalDevice as two many-to-many links,
 * one to poles and one to mounting locations, each stored in its own join table.
 */
using DraneDex.Model.Elements.Devices;
using System.Data.Entity.ModelConfiguration;

namespace DraneDex.DevicesDataBase.Context.Initializer.Configurations
{
    public class AbstractElectricalDeviceConfiguration : EntityTypeConfiguration<AbstractElectricalDevice>
    {
        public AbstractElectricalDeviceConfiguration()
        {
            // Each device can hold many poles entries and each poles entry lists its devices, so
            // each row of PolesListTable pairs a device Id with a PolesId.
            this.HasMany(n=>n.DbPolesList)
                .WithMany(n=>n.ElectricalDevices)
                .Map(n =>
                {
                    n.MapLeftKey("Id");
                    n.MapRightKey("PolesId");
                    n.ToTable("PolesListTable");
                });

            this.HasMany(n => n.DbMountingLocations)
                .WithMany(n => n.ElectricalDevices)
                .Map(n =>
                {
                    n.MapLeftKey("Id");
                    n.MapRightKey("MountingLocationId");
                    n.ToTable("MountingLocationsTable");
                });
        }
    }
}
