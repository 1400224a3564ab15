/*
 * Fluent mapping for Frame, where Name is required and at most 100 characters long and a frame may
 * reference one material.
 */
using NkuSelector.Model;
using System.Data.Entity.ModelConfiguration;

namespace NkuSelector.Context.Configurations
{
    class FrameConfiguration : EntityTypeConfiguration<Frame>
    {
        public FrameConfiguration()
        {
            this.Property(p => p.Name)
                .HasMaxLength(100)
                .IsRequired();

            // Material.Frames is the inverse navigation, so both sides share the single MaterialId
            // foreign key.
            this.HasOptional(p => p.Material)
                .WithMany(r => r.Frames)
                .HasForeignKey(m => m.MaterialId);
        }
    }
}
