using NkuSelector.Model;
using NkuSelector.Repository.Common;

namespace NkuSelector.Repository
{
    /// <summary>
    /// Line cabinet repository: plain reads, reads that include sub-entities, and a single lookup
    /// by label.
    /// </summary>
    public interface ILineCabinetRepository : IRepository<LineCabinet>, IEntityWithDependentEntities<LineCabinet>
    {
        LineCabinet GetCabinetByLabel(string label);
    }
}
