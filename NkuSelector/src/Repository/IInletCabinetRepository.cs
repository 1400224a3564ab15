/*
 * Inlet cabinet repository contract joining plain reads, reads with sub-entities and a lookup by
 * label.
 */
using NkuSelector.Model;
using NkuSelector.Repository.Common;

namespace NkuSelector.Repository
{
    public interface IInletCabinetRepository : IRepository<InletCabinet>, IEntityWithDependentEntities<InletCabinet>
    {
        InletCabinet GetCabinetByLabel(string label);
    }
}
