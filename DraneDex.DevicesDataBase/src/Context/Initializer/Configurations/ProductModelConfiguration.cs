/*
 * Configures a self-referencing many-to-many compatibility relation between product models.
 */
using DraneDex.Model.Elements.Devices;
using System.Data.Entity.ModelConfiguration;

namespace DraneDex.DevicesDataBase.Context.Initializer.Configurations
{
    public class ProductModelConfiguration : EntityTypeConfiguration<ProductModel>
    {
        public ProductModelConfiguration()
        {
            // Both lists are two directions of one relation: a row with Id 1 and OtherId 2 puts
            // model 2 in model 1's DbCompatibleProductModels and model 1 in model 2's
            // DbCompatibleProductModelsWithThis.
            this.HasMany(n => n.DbCompatibleProductModels)
                .WithMany(n=>n.DbCompatibleProductModelsWithThis)
                .Map(n =>
                {
                    n.MapLeftKey("Id");
                    n.MapRightKey("OtherId");
                    n.ToTable("CompatibleProductModels");
                });
        }
    }
}
