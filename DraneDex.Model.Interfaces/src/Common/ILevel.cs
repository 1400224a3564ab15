namespace DraneDex.Model.Interfaces.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// A building storey with its elevation and the rooms and elements placed on it.
    /// </summary>
    public interface ILevel : IElement
    {
        /// <summary>
        /// The unit is not fixed by this interface.
        /// </summary>
        double Elevation { get; set; }

        /// <summary>
        /// Gets or sets the rooms.
        /// </summary>
        /// <value>The rooms.</value>
        List<ISpatialElement> Rooms { get; set; }

        /// <summary>
        /// Gets or sets the elements.
        /// </summary>
        List<IElement> Elements { get; set; }
    }
}
