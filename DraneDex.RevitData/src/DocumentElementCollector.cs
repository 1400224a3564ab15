/*
 * Gives static, document-free access to element queries. Each method reads the current document
 * from DocumentController.Document and passes it to the matching ElementCollector method, or
 * builds on another method of this class. No results are cached, so every call runs a fresh query
 * against whichever document is current at that moment. Lists from earlier calls may be stale once
 * the current document changes.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Revit;

namespace DraneDex.RevitData
{
    public class DocumentElementCollector
    {
        /// <summary>
        /// Evaluated on every access rather than stored, so each query uses the document
        /// DocumentController holds at call time.
        /// </summary>
        public static Document Document => DocumentController.Document;

        public static List<Element> GetElementsOfCategory(BuiltInCategory builtInCategory)
        {
            return ElementCollector.GetElementsOfCategory(Document, builtInCategory);
        }

        public static List<T> GetElementsOfCategory<T>(BuiltInCategory builtInCategory)
        {
            return ElementCollector.GetElementsOfCategory<T>(Document, builtInCategory);
        }

        public static List<T> GetElementsOfCategoryIsNotElementType<T>(BuiltInCategory builtInCategory)
        {
            return ElementCollector.GetElementsOfCategoryIsNotElementType<T>(Document, builtInCategory);
        }

        public static List<T> GetElementsOfClass<T>()
        {
            return ElementCollector.GetElementsOfClass<T>(Document);
        }

        public static List<T> GetElementsOfClassIsNotElementType<T>()
        {
            return ElementCollector.GetElementsOfClassIsNotElementType<T>(Document);
        }

        public static List<CableTrayConduitBase> GetCableTrayConduits()
        {
            return ElementCollector.GetCableTrayConduits(Document);
        }

        public static List<FamilyInstance> GetCableTrayConduitsFittings()
        {
            return ElementCollector.GetCableTrayConduitsFittings(Document);
        }

        public static List<Element> GetCableTrayConduitsWithFittings()
        {
            return ElementCollector.GetCableTrayConduitsWithFittings(Document);
        }

        public static List<ElectricalSystem> GetElectricalSystems(bool includeSpare = false)
        {
            return ElementCollector.GetElectricalSystems(Document, includeSpare);
        }

        /// <summary>
        /// These wrappers over GetElementsOfClass&lt;T&gt; cover common Revit classes and add no
        /// filtering of their own.
        /// </summary>
        public static List<Family> GetFamilies()
        {
            return GetElementsOfClass<Family>();
        }

        public static List<FamilyInstance> GetFamilyInstances()
        {
            return GetElementsOfClass<FamilyInstance>();
        }

        public static List<FamilySymbol> GetFamilySymbols()
        {
            return GetElementsOfClass<FamilySymbol>();
        }

        public static List<Floor> GetFloors()
        {
            return
                GetElementsOfCategoryIsNotElementType<Floor>(BuiltInCategory.OST_Floors);
        }

        /// <summary>
        /// Runs the full floor query, then keeps floors whose LevelId equals the given level's Id,
        /// so floors on other levels or with no level are dropped. The level is dereferenced inside
        /// the filter, so it must not be null when any floor exists.
        /// </summary>
        public static List<Floor> GetFloors(Level level)
        {
            return GetFloors().Where(n => n.LevelId == level.Id).ToList();
        }

        /// <summary>
        /// Returns the first level in GetLevelsOrderByElevation order whose elevation is strictly
        /// greater than the given level's. A level at the same elevation is skipped, and null comes
        /// back when none is higher. The levels searched come from the current Document.
        /// </summary>
        public static Level GetNextLevel(Level level)
        {
            Document doc = level.Document;
            List<Level> levels = GetLevelsOrderByElevation();
            return levels.FirstOrDefault(n => n.Elevation > level.Elevation);
        }

        /// <summary>
        /// Uses the same category query as GetFloors, but for levels, and applies no ordering.
        /// </summary>
        public static List<Level> GetLevels()
        {
            return
                GetElementsOfCategoryIsNotElementType<Level>(BuiltInCategory.OST_Levels);
        }

        public static List<Level> GetLevelsOrderByElevation()
        {
            return ElementCollector.GetLevelsOrderByElevation(Document);
        }

        public static List<Level> GetLevelsOrderByDescendingElevation()
        {
            return ElementCollector.GetLevelsOrderByDescendingElevation(Document);
        }

        public static List<Room> GetRooms(bool isPlacedOnly = false)
        {
            return ElementCollector.GetRooms(Document, isPlacedOnly);
        }

        public static List<FamilySymbol> GetTitleBlocks()
        {
            return ElementCollector.GetTitleBlocks(Document);
        }

        public static List<ViewSchedule> GetViewSchedules(bool isTemplate)
        {
            return ElementCollector.GetViewSchedules(Document, isTemplate);
        }

        public static List<ViewSheet> GetViewSheets()
        {
            return ElementCollector.GetViewSheets(Document);
        }
    }
}
