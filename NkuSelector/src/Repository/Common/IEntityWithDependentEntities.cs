/*
 * Covariant contract for getting every entity together with its dependent sub-entities.
 */
using System.Collections.Generic;

namespace NkuSelector.Repository.Common
{
    public interface IEntityWithDependentEntities<out T> where T : class
    {
        IEnumerable<T> GetAllEntitiesWithSubEntities();
    }
}
