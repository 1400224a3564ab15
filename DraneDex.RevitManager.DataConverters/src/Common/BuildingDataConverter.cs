/*
 * Builds the building model from the open Revit document. Levels are converted first and sorted
 * from highest to lowest elevation. That list is then passed to room conversion so each room can
 * be linked to its level.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.RevitData;

namespace DraneDex.RevitManager.DataConverters.Common
{
    public class BuildingDataConverter
    {
        public BuildingData Create()
        {
            var levels = CreateLevels();
            // Rooms must be created after levels because each room looks up its level in this list
            // by Id.
            var rooms = CreateRooms(levels);
            var buidlingData = new BuildingData(levels, rooms);

            return buidlingData;
        }

        private static List<ILevel> CreateLevels()
        {
            var revitLevels = DocumentElementCollector.GetLevels()
                .OrderByDescending(n => n.Elevation);

            var levels = revitLevels.Select(LevelConverter.Convert).ToList();

            return levels;
        }


        private static List<IRoom> CreateRooms(List<ILevel> levels)
        {
            var revitRooms = DocumentElementCollector.GetRooms(true);
            var rooms = revitRooms.Select(n => RoomConverter.Create(n, levels)).ToList();
            return rooms;
        }
    }
}
