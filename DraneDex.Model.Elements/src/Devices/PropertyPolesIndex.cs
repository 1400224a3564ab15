namespace DraneDex.Model.Elements.Devices
{
    /// <summary>
    /// Catalogue indexes of the pole-count groups; they follow DevicePolesIndex without overlap.
    /// </summary>
    public enum PropertyPolesIndex
    {
        P1Collection = 101,
        P2Collection = 102,
        P3Collection = 103,
        P4Collection = 104
    }
}
