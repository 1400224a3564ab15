// ReSharper disable once CheckNamespace

namespace DraneDex.Model.Elements.Devices
{
    /// <summary>
    /// Screening type for a twisted-pair cable.
    /// </summary>
    public enum CableTwistedPairShielding
    {
        Foil = 0,
        Braiding = 1
    }
}
