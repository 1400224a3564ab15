/*
 * Joins the generic repository for Ip with IEntityWithDependentEntities; adds no members.
 */
using NkuSelector.Model;
using NkuSelector.Repository.Common;

namespace NkuSelector.Repository
{
    public interface IIpRepository : IRepository<Ip>, IEntityWithDependentEntities<Ip>
    {
    }
}
