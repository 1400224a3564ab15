/*
 * Entity Framework fluent mapping for Cabinet: two required foreign keys, one optional, and one
 * property kept out of the database.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    internal class CabinetConfiguration : EntityTypeConfiguration<Cabinet>
    {
        public CabinetConfiguration()
        {
            HasRequired(p => p.Frame)
                .WithMany(c => c.Panels)
                .HasForeignKey(p => p.FrameId);

            // Optional, so CableBayDimensionId may be null and a cabinet can exist without a cable
            // bay dimension.
            HasOptional(p => p.CableBayDimension)
                .WithMany(c => c.Panels)
                .HasForeignKey(p => p.CableBayDimensionId);

            HasRequired(p => p.PanelType)
                .WithMany(c => c.Panels)
                .HasForeignKey(p => p.PanelTypeId);

            // ActiModulesNumber gets no column and is never loaded or saved by EF.
            Ignore(c => c.ActiModulesNumber);
        }
    }
}
