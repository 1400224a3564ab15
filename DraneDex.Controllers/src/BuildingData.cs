/*
 * Stores a building's levels and rooms, looks them up by id, and picks a level for a point by
 * elevation.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Controllers
{
    public class BuildingData : IBuildingData
    {
        public BuildingData()
        {
            Levels = new List<ILevel>();
            Rooms = new List<IRoom>
            {
                new SytaDorRoom(-1)
            };
        }


        public BuildingData(List<ILevel> levels, List<IRoom> rooms)
        {
            Levels = levels;
            Rooms = rooms;

            // Changes the caller's list in place; the -1 room goes to index 0 only when absent, so
            // it is never duplicated.
            if (rooms.All(n => n.Id != -1))
                rooms.Insert(0, new SytaDorRoom(-1));
        }


        public List<ILevel> Levels { get; }
        public List<IRoom> Rooms { get; }


        public ILevel GetLevel(int id)
        {
            // Ids of zero or below return null without searching.
            return id <= 0 ? null : Levels.FirstOrDefault(n => n.Id == id);
        }


        public ILevel GetLevel(IPoint point)
        {
            // Returns the first level in list order at or below Z; if none matches, the last
            // level, or null when the list is empty.
            foreach (ILevel revitLevel in Levels)
            {
                if (revitLevel.Elevation <= point.Z)
                    return revitLevel;
            }

            return Levels.LastOrDefault();
        }


        public IRoom GetRoom(int id)
        {
            return Rooms.FirstOrDefault(n => n.Id == id);
        }
    }
}
