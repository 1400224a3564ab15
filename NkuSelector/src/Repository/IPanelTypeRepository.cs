/*
 * Generic repository of PanelType entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IPanelTypeRepository : IRepository<PanelType>
    {
    }
}
