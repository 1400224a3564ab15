/*
 * Adds no rules for Output; its other mapping follows EF conventions, and the link to cabinets is
 * set from the CabinetOutput side.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    internal class OutputConfiguration : EntityTypeConfiguration<Output>
    {
        public OutputConfiguration()
        {
        }
    }
}
