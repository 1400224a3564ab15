/*
 * Requires MountingType.Name and limits it to 100 characters, both in the column and at EF
 * validation.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    public class MountingTypeConfiguration : EntityTypeConfiguration<MountingType>
    {
        public MountingTypeConfiguration()
        {
            Property(p => p.Name).IsRequired().HasMaxLength(100);
        }
    }
}
