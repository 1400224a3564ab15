/*
 * Puts a unique index on Name, so saving a second curve with an existing name fails.
 */
using System.Data.Entity.ModelConfiguration;

namespace DraneDex.DevicesDataBase.Context.Initializer.Configurations
{
    public class CurveConfiguration : EntityTypeConfiguration<Model.Elements.Devices.Curve>
    {
        public CurveConfiguration()
        {
            HasIndex(n => n.Name).IsUnique();
        }
    }
}
