/*
 * Generic repository of SectionsRelation entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface ISectionsRelationRepository : IRepository<SectionsRelation>
    {
    }
}
