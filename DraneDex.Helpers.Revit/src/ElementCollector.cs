/*
 * Wraps FilteredElementCollector queries on a Revit document and returns each result as a new
 * List. Generic helpers filter by built-in category or by class, optionally dropping element
 * types, and the named getters build on them for levels, floors, rooms, spaces, circuits, links,
 * families and views. Cable tray and conduit runs and their fittings come from separate queries
 * and are merged. Sheets, schedules and title blocks are ordered by name through
 * StringWithNumbersComparer, and levels can be ordered by elevation. No method keeps state between
 * calls.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using DraneDex.Helpers.Common.Comparer;
using System.Collections.Generic;
using System.Linq;

namespace DraneDex.Helpers.Revit
{
    public static class ElementCollector
    {
        /// <summary>
        /// No element-type filter is applied, so both types and instances of the category are
        /// returned.
        /// </summary>
        public static List<Element> GetElementsOfCategory(Document document, BuiltInCategory builtInCategory)
        {
            return new FilteredElementCollector(document).OfCategory(builtInCategory).ToList();
        }

        public static List<T> GetElementsOfCategory<T>(Document document, BuiltInCategory builtInCategory)
        {
            // OfType<T> drops any element of the category that is not a T, without an error.
            return new FilteredElementCollector(document).OfCategory(builtInCategory).OfType<T>().ToList();
        }

        public static List<T> GetElementsOfCategoryIsNotElementType<T>(Document document, BuiltInCategory builtInCategory)
        {
            return new FilteredElementCollector(document).OfCategory(builtInCategory).WhereElementIsNotElementType().OfType<T>().ToList();
        }

        public static List<T> GetElementsOfClass<T>(Document document)
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).OfType<T>().ToList();
        }

        public static List<T> GetElementsOfClassIsNotElementType<T>(Document document)
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).WhereElementIsNotElementType().OfType<T>().ToList();
        }
        public static List<CableTrayConduitBase> GetCableTrayConduits(Document document)
        {
            // The class filter admits only CableTrayConduitBase elements, so the cast cannot fail
            // here.
            return new FilteredElementCollector(document).OfClass(typeof(CableTrayConduitBase)).WhereElementIsNotElementType().Select(n => (CableTrayConduitBase)n).ToList();
        }

        public static List<FamilyInstance> GetCableTrayConduitsFittings(Document document)
        {
            // Tray fittings and conduit fittings are collected by two queries because each lives
            // in its own category.
            var fittings = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_CableTrayFitting).WhereElementIsNotElementType().ToElements();
            var conduitFittings = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_ConduitFitting).WhereElementIsNotElementType().ToElements();

            // Union also drops any element seen in both lists, and OfType keeps only
            // FamilyInstance fittings.
            return fittings.Union(conduitFittings).OfType<FamilyInstance>().ToList();
        }

        public static List<Element> GetCableTrayConduitsWithFittings(Document document)
        {
            // Runs are upcast to Element so they can be unioned with fittings; runs come first in
            // the result, followed by fittings.
            return GetCableTrayConduits(document).OfType<Element>().Union(GetCableTrayConduitsFittings(document)).ToList();
        }

        public static List<ElectricalSystem> GetElectricalSystems(Document document, bool includeSpare = false)
        {
            // With includeSpare the class filter returns every ElectricalSystem; otherwise only
            // those in the electrical circuit category are returned.
            if (includeSpare)
                return GetElementsOfClass<ElectricalSystem>(document);

            return GetElementsOfCategory<ElectricalSystem>(document, BuiltInCategory.OST_ElectricalCircuit);
        }

        public static List<Family> GetFamilies(this Document document)
        {
            return GetElementsOfClass<Family>(document);
        }

        public static List<FamilyInstance> GetFamilyInstances(Document document)
        {
            return GetElementsOfClass<FamilyInstance>(document);
        }

        public static List<FamilyInstance> GetFamilyInstancesByParameterFilter(Document document, ElementParameterFilter elementParameterFilter)
        {
            // Returns instances only; the parameter filter runs after the class filter.
            return new FilteredElementCollector(document).WhereElementIsNotElementType().WherePasses(new ElementClassFilter(typeof(FamilyInstance)))
                .WherePasses((ElementFilter)elementParameterFilter).OfType<FamilyInstance>().ToList();
        }

        public static List<FamilySymbol> GetFamilySymbols(Document document)
        {
            return GetElementsOfClass<FamilySymbol>(document);
        }

        public static List<FamilySymbol> GetFamilySymbolsByParameterFilter(Document document, ElementParameterFilter elementParameterFilter)
        {
            // The mirror of the instance query: element types only, restricted to FamilySymbol.
            return new FilteredElementCollector(document).WhereElementIsElementType().WherePasses(new ElementClassFilter(typeof(FamilySymbol)))
                .WherePasses((ElementFilter)elementParameterFilter).OfType<FamilySymbol>().ToList();
        }
        
        public static List<Floor> GetFloors(Document document)
        {
            return GetElementsOfCategoryIsNotElementType<Floor>(document, BuiltInCategory.OST_Floors);
        }

        public static List<Floor> GetFloors(Document document, Level level)
        {
            // Matches on LevelId, so a floor hosted on another level is excluded even if it
            // reaches this level.
            return GetFloors(document).Where(n => n.LevelId == level.Id).ToList();
        }

        /// <summary>
        /// Returns the lowest level strictly above the given one, e.g. levels at 0, 3 and 6 with
        /// input 3 give 6. It returns null for the top level, and a level at the same elevation is
        /// skipped.
        /// </summary>
        public static Level GetNextLevel(Level level)
        {
            Document document = (Document)level.Document;
            List<Level> levels = GetLevelsOrderByElevation(document);

            return levels.FirstOrDefault(n => n.Elevation > level.Elevation);
        }

        public static List<Level> GetLevels(Document document)
        {
            return GetElementsOfCategoryIsNotElementType<Level>(document, BuiltInCategory.OST_Levels);
        }

        public static List<Level> GetLevelsOrderByElevation(Document document)
        {
            return GetLevels(document).OrderBy(n => n.Elevation).ToList();
        }

        public static List<Level> GetLevelsOrderByDescendingElevation(Document document)
        {
            return GetLevels(document).OrderByDescending(n => n.Elevation).ToList();
        }

        public static List<ParameterFilterElement> GetParameterFilterElement(Document document)
        {
            return GetElementsOfClass<ParameterFilterElement>(document);
        }

        public static List<RevitLinkInstance> GetRevitLinkInstances(Document document)
        {
            var revitLinks = GetElementsOfCategory<RevitLinkInstance>(document, BuiltInCategory.OST_RvtLinks);
            // GetLinkDocument is null for links that are not loaded, so only loaded links are
            // kept.
            return revitLinks.Where(n => n.GetLinkDocument() != null).ToList();
        }

        public static List<Room> GetRooms(Document document, bool isPlacedOnly = false)
        {
            IEnumerable<Room> rooms = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Rooms).OfType<Room>();

            // Without isPlacedOnly, unplaced rooms with no Location are returned too.
            if (isPlacedOnly == false)
                return rooms.ToList();

            return rooms.Where(n => n.Location != null).ToList();
        }

        public static List<SharedParameterElement> GetSharedParameterElements(Document document)
        {
            return GetElementsOfClass<SharedParameterElement>(document);
        }

        public static List<Space> GetSpaces(Document document, bool isPlacedOnly = false)
        {
            IEnumerable<Space> spaces = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_MEPSpaces).OfType<Space>();

            // Same placement rule as for rooms: a null Location marks an unplaced space.
            if (isPlacedOnly == false)
                return spaces.ToList();

            return spaces.Where(n => n.Location != null).ToList();
        }

        public static List<FamilySymbol> GetTitleBlocks(Document document)
        {
            // FamilyName breaks ties between title block types that share a Name across families.
            return GetElementsOfCategory<FamilySymbol>(document, BuiltInCategory.OST_TitleBlocks)
                .OrderBy(n => n.Name, new StringWithNumbersComparer(true)).ThenBy(n => n.FamilyName, new StringWithNumbersComparer(true)).ToList();
        }

        public static List<ViewSchedule> GetViewSchedules(Document document, bool isTemplate)
        {
            return GetElementsOfClassIsNotElementType<ViewSchedule>(document)
                .Where(n => n.IsTemplate == isTemplate).OrderBy(n => n.Name, new StringWithNumbersComparer(true)).ToList();
        }

        public static List<ViewSheet> GetViewSheets(Document document)
        {
            return GetElementsOfClassIsNotElementType<ViewSheet>(document).OrderBy(n => n.Name, new StringWithNumbersComparer(true)).ToList();
        }
    }
}
