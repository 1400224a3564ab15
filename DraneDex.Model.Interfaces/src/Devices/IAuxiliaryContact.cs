namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Auxiliary contact with its own type.
    /// </summary>
    public interface IAuxiliaryContact : IAuxiliaryDevice, IDevice, IEntity
    {
        /// <summary>
        /// The contact type of the auxiliary contact.
        /// </summary>
        IAuxiliaryDeviceType AuxiliaryDeviceType { get; set; }
    }
}
