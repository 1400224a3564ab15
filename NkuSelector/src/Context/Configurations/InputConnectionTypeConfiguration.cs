/*
 * Makes InputConnectionType.Name non-nullable, which is checked by EF on save, but sets no length
 * limit.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    internal class InputConnectionTypeConfiguration : EntityTypeConfiguration<InputConnectionType>
    {
        public InputConnectionTypeConfiguration()
        {
            Property(p => p.Name).IsRequired();
        }
    }
}
