/*
 * PanelType.Name is mandatory and capped at 100 characters in the schema and in validation.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    public class PanelTypeConfiguration : EntityTypeConfiguration<PanelType>
    {
        public PanelTypeConfiguration()
        {
            Property(p => p.Name).IsRequired().HasMaxLength(100);
        }
    }
}
