/*
 * Generic repository of CabinetOutput entities, under a panel name; adds no members.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IPanelOutputRepository : IRepository<CabinetOutput>
    {
    }
}
