/*
 * Contacts property contract exposing a read-only string Value.
 */
namespace DraneDex.Model.Interfaces.Devices
{
    public interface IContacts : IAbstractProperty, IEntity
    {
        string Value { get; }
    }
}
