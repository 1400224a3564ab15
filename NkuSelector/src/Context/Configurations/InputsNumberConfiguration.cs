/*
 * Requires InputsNumber.Name and caps it at 100 characters, both in the column and in EF
 * validation.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    public class InputsNumberConfiguration : EntityTypeConfiguration<InputsNumber>
    {
        public InputsNumberConfiguration()
        {
            Property(p => p.Name).IsRequired().HasMaxLength(100);
        }
    }
}
