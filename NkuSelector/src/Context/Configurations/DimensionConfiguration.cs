/*
 * Fluent mapping for Dimension, where width, height and depth are required columns and each
 * dimension may link to one mounting type.
 */
using NkuSelector.Model;
using System.Data.Entity.ModelConfiguration;

namespace NkuSelector.Context.Configurations
{
    class DimensionConfiguration : EntityTypeConfiguration<Dimension>
    {
        public DimensionConfiguration()
        {
            this.Property(p => p.Width)
                .IsRequired();

            this.Property(p => p.Height)
                .IsRequired();

            this.Property(p => p.Depth)
                .IsRequired();

            // Because the relationship is optional, MountingTypeId is a nullable foreign key, and
            // MountingType.Dimensions is its reverse side.
            this.HasOptional(p => p.MountingType)
                .WithMany(p => p.Dimensions)
                .HasForeignKey(p => p.MountingTypeId);
        }
    }
}
