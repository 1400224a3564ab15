/*
 * Fluent mapping for Current that makes Designation a required column of at most 100 characters.
 */
using NkuSelector.Model;
using System.Data.Entity.ModelConfiguration;

namespace NkuSelector.Context.Configurations
{
    public class CurrentConfiguration : EntityTypeConfiguration<Current>
    {
        public CurrentConfiguration()
        {
            this.Property(p => p.Designation)
                .IsRequired()
                .HasMaxLength(100);
        }
    }
}
