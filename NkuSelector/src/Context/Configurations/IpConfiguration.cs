/*
 * Ip.Name is required and limited to 100 characters, so longer names fail on save.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    public class IpConfiguration : EntityTypeConfiguration<Ip>
    {
        public IpConfiguration()
        {
            Property(p => p.Name).IsRequired().HasMaxLength(100);
        }
    }
}
