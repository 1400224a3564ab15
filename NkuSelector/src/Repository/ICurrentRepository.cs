/*
 * Generic repository of Current entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface ICurrentRepository : IRepository<Current>
    {
    }
}
