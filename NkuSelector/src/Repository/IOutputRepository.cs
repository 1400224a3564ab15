/*
 * Generic repository of Output entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IOutputRepository : IRepository<Output>
    {
    }
}
