/*
 * Entity Framework fluent mapping for AutomationDegree, making its Name column required and
 * limited to 100 characters.
 */
using NkuSelector.Model;
using System.Data.Entity.ModelConfiguration;

namespace NkuSelector.Context.Configurations
{
    class AutomationDegreeConfiguration : EntityTypeConfiguration<AutomationDegree>
    {
        public AutomationDegreeConfiguration()
        {
            this.Property(p => p.Name)
                .IsRequired()
                .HasMaxLength(100);
        }
    }
}
