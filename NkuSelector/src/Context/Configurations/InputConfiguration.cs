/*
 * Configures how an Input relates to a current, a connection type and an inputs number.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    internal class InputConfiguration : EntityTypeConfiguration<Input>
    {
        public InputConfiguration()
        {
            // Optional, so CurrentId may be null.
            HasOptional(p => p.Current)
                .WithMany(c => c.Inputs)
                .HasForeignKey(p => p.CurrentId);

            // No inverse or key is named for these two, so EF infers the key columns by
            // convention.
            HasRequired(p => p.InputConnectionType);

            HasRequired(p => p.InputsNumber);
        }
    }
}
