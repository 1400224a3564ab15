/*
 * Generic repository of InputsNumber entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IInputsNumberRepository : IRepository<InputsNumber>
    {
    }
}
