/*
 * Covariant base repository: GetAll returns an array, and GetById takes one or more int key
 * values.
 */
namespace DraneDex.DevicesDataBase.Repository
{
    public interface IRepository<out T> where T : class
    {
        T[] GetAll();
        T GetById(params int[] id);

    }
}
