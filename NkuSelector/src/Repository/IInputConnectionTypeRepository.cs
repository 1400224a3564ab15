/*
 * Generic repository of InputConnectionType entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IInputConnectionTypeRepository : IRepository<InputConnectionType>
    {
    }
}
