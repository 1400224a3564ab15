/*
 * Finds the level a family instance belongs to by trying, in order, its own level, its host's
 * level, its room's level and its space's level. When none of these applies, it uses the nearest
 * level at or below the instance's location height. GetPointZ supplies that height for point-based
 * and curve-based locations only.
 */
using Autodesk.Revit.DB;
using System;
using System.Linq;

namespace DraneDex.RevitData.Helpers
{
    public class LevelHelper
    {
        public static Level GetLevel(FamilyInstance familyInstance)
        {
            Document doc = familyInstance.Document;
            Level level = null;

            // -1 is the integer value of ElementId.InvalidElementId, meaning no level is set; the
            // room and space branches use their LevelId without this check.
            if (familyInstance.LevelId.IntegerValue != -1)
                level = (Level)doc.GetElement(familyInstance.LevelId);
            else if (familyInstance.Host != null && familyInstance.Host.LevelId.IntegerValue != -1)
                level = (Level)doc.GetElement(familyInstance.Host.LevelId);
            else if (familyInstance.Room != null)
                level = (Level)doc.GetElement(familyInstance.Room.LevelId);
            else if (familyInstance.Space != null)
                level = (Level)doc.GetElement(familyInstance.Space.LevelId);
            else
            {
                // Example: with levels at 0, 10 and 20, a point at Z 12 gives the level at 10. A Z
                // of -5 matches none and falls back to the level at 0. With no levels at all, the
                // result is null.
                double pointZ = GetPointZ(familyInstance);
                var levels =
                    new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Levels)
                        .WhereElementIsNotElementType().Select(n => (Level)n).OrderByDescending(n => n.Elevation)
                        .ToList();
                // Levels run highest first, so the first one at or below the point is the
                // closest level beneath it.
                foreach (Level l in levels.Where(l => l.Elevation <= pointZ))
                {
                    level = l;
                    break;
                }

                // A point below every level gets the lowest level.
                if (level == null)
                    level = levels.LastOrDefault();
            }

            return level;
        }

        /// <summary>
        /// Curve-based instances use the curve's start point, so a sloped curve is placed by its
        /// first end. Any other location kind, including a null location, falls to the default case
        /// and throws.
        /// </summary>
        private static double GetPointZ(FamilyInstance familyInstance)
        {
            Location location = familyInstance.Location;

            switch (location)
            {
                case LocationPoint point:
                    return point.Point.Z;
                case LocationCurve curve:
                    return curve.Curve.GetEndPoint(0).Z;
                default:
                    throw new ArgumentOutOfRangeException(nameof(familyInstance.Location), familyInstance.Location,
                        new ArgumentOutOfRangeException().Message);
            }
        }
    }
}
