/*
 * Makes SectionsRelation.Name required without a length cap, so an empty value fails EF
 * validation.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    public class SectionsRelationConfiguration : EntityTypeConfiguration<SectionsRelation>
    {
        public SectionsRelationConfiguration()
        {
            Property(p => p.Name).IsRequired();
        }
    }
}
