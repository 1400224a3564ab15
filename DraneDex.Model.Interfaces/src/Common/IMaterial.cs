/*
 * Material contract: adds a short name to the property and entity contracts.
 */
namespace DraneDex.Model.Interfaces.Common
{
    using DraneDex.Model.Interfaces.Devices;

    public interface IMaterial : IAbstractProperty, IEntity
    {
        string ShortName { get; set; }
    }
}
