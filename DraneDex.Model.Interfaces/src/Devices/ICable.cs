namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Catalogue cable description.
    /// </summary>
    public interface ICable : IDevice, IEntity
    {
        /// <summary>
        /// Number of cores in the cable.
        /// </summary>
        int Cores { get; set; }

        /// <summary>
        /// Cross-section of one core.
        /// </summary>
        double SectionCore { get; set; }

        /// <summary>
        /// Overall diameter of the cable.
        /// </summary>
        double Diameter { get; set; }

        /// <summary>
        /// Diameter of one core.
        /// </summary>
        double DiameterCore { get; set; }

        /// <summary>
        /// Gets or sets radius bending.
        /// </summary>
        double RadiusBending { get; set; }

        /// <summary>
        /// Gets or sets weight.
        /// </summary>
        double Weight { get; set; }
    }
}
