namespace DraneDex.Model.Interfaces.Controllers
{
    using DraneDex.Model.Interfaces.Common;
    using DraneDex.Model.Interfaces.Geometry;
    using System.Collections.Generic;

    /// <summary>
    /// Read access to levels and rooms of the current building model.
    /// </summary>
    public interface IBuildingData
    {
        List<ILevel> Levels { get; }

        List<IRoom> Rooms { get; }

        /// <summary>
        /// Gets the level.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        ILevel GetLevel(int id);

        /// <summary>
        /// Gets the level.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        ILevel GetLevel(IPoint point);

        /// <summary>
        /// Gets the room.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        IRoom GetRoom(int id);
    }
}
