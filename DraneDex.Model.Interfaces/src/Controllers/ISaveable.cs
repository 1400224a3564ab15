/*
 * Contract for objects that persist their state through a Save and Load pair.
 */
namespace DraneDex.Model.Interfaces.Controllers
{
    public interface ISaveable
    {
        void Save();
        void Load();
    }
}
