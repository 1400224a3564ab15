namespace DraneDex.Model.Elements.Devices
{
    /// <summary>
    /// Catalogue indexes of the device pole variants (poles and protected poles).
    /// </summary>
    public enum DevicePolesIndex
    {
        P1D1 = 1,
        P2D2 = 2,
        P3D3 = 3,
        P4D4 = 4,
        P1DN = 5,
        P3DN = 6,
        P4D3Nr = 7,
        P4D3Ns = 8
    }
}
