/*
 * Generic repository of Material entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IMaterialRepository : IRepository<Material>
    {
    }
}
