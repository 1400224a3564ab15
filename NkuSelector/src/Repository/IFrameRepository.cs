/*
 * Generic repository of Frame entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IFrameRepository : IRepository<Frame>
    {
    }
}
