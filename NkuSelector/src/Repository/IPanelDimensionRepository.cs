/*
 * Generic repository of CabinetDimension entities, under a panel name; adds no members.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IPanelDimensionRepository : IRepository<CabinetDimension>
    {
    }
}
