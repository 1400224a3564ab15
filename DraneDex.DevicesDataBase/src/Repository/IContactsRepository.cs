/*
 * Repository of contacts entries with a lookup of one by name.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IContactsRepository : IRepository<Contacts>
    {
        IContacts GetContacts(string name);

    }
}
