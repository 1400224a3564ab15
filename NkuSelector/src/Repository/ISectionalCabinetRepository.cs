/*
 * Sectional cabinet repository contract that combines plain reads, reads with sub-entities and a
 * lookup by label string.
 */
using NkuSelector.Model;
using NkuSelector.Repository.Common;

namespace NkuSelector.Repository
{
    public interface ISectionalCabinetRepository : IRepository<SectionalCabinet>, IEntityWithDependentEntities<SectionalCabinet>
    {
        SectionalCabinet GetCabinetByLabel(string label);
    }
}
