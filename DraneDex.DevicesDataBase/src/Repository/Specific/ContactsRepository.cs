/*
 * Finds contacts entities by name through the inherited entity set.
 */
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class ContactsRepository : BaseEfRepository<Contacts>, IContactsRepository {
        public ContactsRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        /// <summary>
        /// Matches Name exactly and returns the first hit as the interface type, or null when no
        /// row matches.
        /// </summary>
        public IContacts GetContacts(string name) {
            return DbSet.FirstOrDefault(n => n.Name == name);
        }
    }
}
