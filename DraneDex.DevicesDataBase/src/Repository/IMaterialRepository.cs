/*
 * Repository of materials with a lookup by short name.
 */
using DraneDex.Model.Elements.Common;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IMaterialRepository : IRepository<Material>
    {
        Material GetMaterial(string shortName);
    }
}
