/*
 * Maps CabinetOutput as the join entity between cabinets and outputs, and both sides must exist
 * for a row to be valid.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    internal class CabinetOutputConfiguration : EntityTypeConfiguration<CabinetOutput>
    {
        public CabinetOutputConfiguration()
        {
            // The composite key stops a cabinet from listing the same output twice.
            HasKey(p => new {p.PanelId, p.OutputId});

            HasRequired(p => p.Panel)
                .WithMany(p => p.PanelOutputs)
                .HasForeignKey(p => p.PanelId);

            HasRequired(p => p.Output)
                .WithMany(p => p.PanelOutputs)
                .HasForeignKey(p => p.OutputId);
        }
    }
}
