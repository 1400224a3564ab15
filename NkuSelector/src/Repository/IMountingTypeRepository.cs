/*
 * Generic repository of MountingType entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IMountingTypeRepository : IRepository<MountingType>
    {
    }
}
