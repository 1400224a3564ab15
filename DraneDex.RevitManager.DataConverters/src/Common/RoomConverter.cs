/*
 * Converts a Revit room into a SytaDorRoom and links it both ways to the already converted level
 * whose Id matches the room's LevelId.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.RevitManager.DataConverters.Common
{
    public class RoomConverter
    {
        public static IRoom Create(Room revitRoom, List<ILevel> levels)
        {
            var room = new SytaDorRoom(revitRoom.Id.IntegerValue, revitRoom.Name, revitRoom.Number);
            var level = levels.FirstOrDefault(n => n.Id == revitRoom.LevelId.IntegerValue);
            BindRoomAndLevel(room, level);

            return room;
        }

        private static void BindRoomAndLevel(ISpatialElement room, ILevel sytaDorLevel)
        {
            // A room whose level is not in the list, such as one on an unconverted level, stays
            // unlinked rather than failing.
            if (sytaDorLevel == null)
                return;

            room.SytaDorLevel = sytaDorLevel;
            sytaDorLevel.Rooms.Add(room);            
        }
    }
}
