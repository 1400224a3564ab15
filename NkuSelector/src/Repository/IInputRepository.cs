/*
 * Generic repository of Input entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IInputRepository : IRepository<Input>
    {
    }
}
