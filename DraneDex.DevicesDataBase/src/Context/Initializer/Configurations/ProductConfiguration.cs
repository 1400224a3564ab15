/*
 * Maps a one-to-zero-or-one link in which a Product may have one Device and each Device must have
 * its Product.
 */
using DraneDex.Model.Elements.Devices;
using System.Data.Entity.ModelConfiguration;

namespace DraneDex.DevicesDataBase.Context.Initializer.Configurations
{
    public class ProductConfiguration : EntityTypeConfiguration<Product>
    {

        public ProductConfiguration()
        {
            this.HasOptional(p => p.DbDevice)
                .WithRequired(d => d.DbProduct);
        }
    }
}
