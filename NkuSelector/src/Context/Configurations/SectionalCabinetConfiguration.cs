/*
 * Stores SectionalCabinet in the SectionalCabinets table with an optional input and a required
 * current.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    public class SectionalCabinetConfiguration : EntityTypeConfiguration<SectionalCabinet>
    {
        public SectionalCabinetConfiguration()
        {
            ToTable("SectionalCabinets");

            // Nullable InputId, so a sectional cabinet may have no input.
            HasOptional(p => p.Input)
                .WithMany(c => c.SectionalPanels)
                .HasForeignKey(p => p.InputId);

            // Non-nullable CurrentId, so every sectional cabinet must reference an existing
            // current before it can be saved.
            HasRequired(p => p.Current)
                .WithMany(c => c.SectionalPanels)
                .HasForeignKey(p => p.CurrentId);
        }
    }
}
