/*
 * Maps CabinetDimension as an explicit join entity, so cabinets and dimensions are linked
 * many-to-many through it.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    internal class CabinetDimensionConfiguration : EntityTypeConfiguration<CabinetDimension>
    {
        public CabinetDimensionConfiguration()
        {
            // The composite key lets each cabinet–dimension pair occur at most once, and it is the
            // table's only key.
            HasKey(p => new {p.PanelId, p.DimensionId});

            HasRequired(p => p.Panel)
                .WithMany(c => c.PanelDimensions)
                .HasForeignKey(p => p.PanelId);

            HasRequired(p => p.Dimension)
                .WithMany(c => c.PanelDimensions)
                .HasForeignKey(p => p.DimensionId);
        }
    }
}
