/*
 * Covariant read-only contract: every entity as an array, or one entity by a key of one or more
 * ints.
 */
namespace NkuSelector.Repository
{
    public interface IRepository<out T> where T : class
    {
        T[] GetAll();
        T GetById(params int[] id);
    }
}
