/*
 * Generic repository of Dimension entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IDimensionRepository : IRepository<Dimension>
    {
    }
}
