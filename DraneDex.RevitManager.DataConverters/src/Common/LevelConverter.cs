/*
 * Maps Revit levels to SytaDorLevel model objects that carry the Revit element Id, elevation and
 * name. It also maps a model level back to its Revit Level by that Id.
 */
using Autodesk.Revit.DB;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.RevitManager.DataConverters.Common
{
    public class LevelConverter
    {
        public static ILevel Convert(Level revitLevel)
        {
            var level = new SytaDorLevel(revitLevel.Id.IntegerValue, revitLevel.Elevation, revitLevel.Name);
            return level;
        }

        public static ILevel Convert(FamilyInstance familyInstance, Level levelElement = null)
        {
            if (levelElement == null)
                levelElement = RevitData.Helpers.LevelHelper.GetLevel(familyInstance);

            var level = new SytaDorLevel(levelElement.Id.IntegerValue, levelElement.Elevation, levelElement.Name);
            return level;
        }

        public static Level GetRevitLevel(Document document, ILevel level)
        {
            var elementId = new ElementId(level.Id);
            // The cast throws if the Id now belongs to an element that is not a level, while a
            // missing element yields null.
            return (Level)document.GetElement(elementId);
        }
    }
}
