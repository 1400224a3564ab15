/*
 * Maps InletCabinet to the InletCabinets table and ties each cabinet to exactly one Input.
 */
using NkuSelector.Model;
using System.Data.Entity.ModelConfiguration;

namespace NkuSelector.Context.Configurations
{
    public class InletCabinetConfiguration : EntityTypeConfiguration<InletCabinet>
    {
        public InletCabinetConfiguration()
        {
            this.ToTable("InletCabinets");

            // HasRequired makes InputId a non-nullable foreign key, and Input.InletPanels holds
            // the cabinets that point to it.
            this.HasRequired(p => p.Input)
                .WithMany(c => c.InletPanels)
                .HasForeignKey(p => p.InputId);

        }
    }
}
