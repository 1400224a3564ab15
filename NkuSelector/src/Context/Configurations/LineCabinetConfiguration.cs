/*
 * Stores LineCabinet in the LineCabinets table with an optional link to a Current.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    internal class LineCabinetConfiguration : EntityTypeConfiguration<LineCabinet>
    {
        public LineCabinetConfiguration()
        {
            ToTable("LineCabinets");

            // CurrentId is nullable here, whereas SectionalCabinet requires its current.
            HasOptional(p => p.Current)
                .WithMany(c => c.LinePanels)
                .HasForeignKey(p => p.CurrentId);
        }
    }
}
