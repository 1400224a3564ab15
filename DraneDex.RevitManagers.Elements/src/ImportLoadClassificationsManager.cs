/*
 * Builds load classifications from Revit family size tables and merges them into the caller's
 * collections. Family types whose code-function parameter marks them as load classifications are
 * collected, and if none exist the user may load a bundled default family. Three size tables in
 * each family are then read in a fixed order: value rows, demand factors built from those rows,
 * and classifications that point to demand factors. Each stage is joined to the previous one by an
 * integer index column. Imported items get temporary negative ids from a shared counter, and the
 * import step records every created or deleted id with ElementChangesController.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Helpers.Revit.FamilySizeTables;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Comparers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common.Families;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.Resources.Revit.Families;
using DraneDex.ServicePrograms.Logger;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit.SharedParameters;
using DraneDex.Helpers.Revit.SharedParameters;

namespace DraneDex.RevitManagers.Elements
{
    public static class ImportLoadClassificationsManager
    {
        /// <summary>
        /// Owner window for every message box; each public entry point sets it before any dialog
        /// can appear.
        /// </summary>
        private static Window _window;
        /// <summary>
        /// Temporary id counter, reset to -1 on each read and decremented for every demand factor
        /// and classification, giving -1, -2, and so on; ReplaceExistItems only records deletions
        /// for positive ids.
        /// </summary>
        private static int _id;

        public static ObservableCollection<ILoadClassification> GetLoadClassifications(Window window)
        {
            try
            {
                _window = window;
                _id = -1;
                var families = GetFamiliesLoadClassifications();

                return families.Any() ? GetLoadClassifications(families) : new ObservableCollection<ILoadClassification>();
            }
            catch (Exception e)
            {
                // Any failure, including a duplicate index while building demand factors, is
                // logged and an empty collection is returned, so callers never receive null.
                Logger.Error(e);
                return new ObservableCollection<ILoadClassification>();
            }
        }

        private static IList<Family> GetFamiliesLoadClassifications()
        {
            var doc = DocumentController.Document;

            // A type matches if either the parameter found by name or the shared parameter found
            // by GUID holds the load-classifications code.
            var familySymbols = new FilteredElementCollector(doc)
                .OfClass(typeof(FamilySymbol))
                .OfType<FamilySymbol>()
                .Where(n => n.LookupParameter(SytaDorNames.Code_Function)?.AsString() == CodeFunction.LoadClassifications ||
                            n.get_Parameter(SytaDorSharedParameters.Code_Function.Guid)?.AsString() == CodeFunction.LoadClassifications)
                .ToList();

            // Several matching types of one family collapse to a single family through the
            // distinct family id.
            var families = familySymbols.Select(n => n.Family.Id).Distinct()
                .Select(n => (Family)doc.GetElement(n))
                .ToList();

            // The user is asked about the default family only when no family in the document
            // matched.
            if (!families.Any()) families = LoadDefaultFamily(doc);

            return families;
        }

        private static List<Family> LoadDefaultFamily(Document doc)
        {
            var result = MessageBox.Show(
                _window,
                DialogTexts.QuestionLoadLoadClassifications,
                DialogTitles.Warning,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            // Any answer other than Yes, including closing the dialog, yields an empty list, and
            // the caller then returns an empty collection.
            if (result != MessageBoxResult.Yes)
                return new List<Family>();

            var file = FamiliesElectrical.Data_LoadClassifications_SP_256_1325800_2016_file;
            var name = FamiliesElectrical.Data_LoadClassifications_SP_256_1325800_2016;
            Family family = null;
            // The family stays null if the loader returns null, which gives an empty list.
            DocumentController.ExecuteTransaction(() => { family = FamilyHelper.LoadFamilyFromResource(doc, file, name); }, TransactionNames.LoadFamily);
            return family == null ? new List<Family>() : new List<Family> { family };
        }

        private static ObservableCollection<ILoadClassification> GetLoadClassifications(IList<Family> familiesLoadClassifications)
        {
            var result = new ObservableCollection<ILoadClassification>();

            foreach (var family in familiesLoadClassifications)
            {
                var loadClassifications = GetLoadClassificationsFamily(family);
                result.AddRange(loadClassifications);
            }

            return result;
        }

        private static ObservableCollection<ILoadClassification> GetLoadClassificationsFamily(Family family)
        {
            // The order is required: demand factors look up value lists by index, and
            // classifications look up demand factors by index, so a row whose index is missing
            // from the earlier stage is dropped.
            var tables = family.GetAllSizeTables();
            var tableValues = tables.GetFamilySizeTable(SizeTableCodes.Values);
            var tableDemandFactors = tables.GetFamilySizeTable(SizeTableCodes.DemandFactors);
            var tableLoadClassifications = tables.GetFamilySizeTable(SizeTableCodes.LoadClassifications);
            var indexValues = GetIndexValues(tableValues);
            var indexDemandFactors = GetIndexDemandFactors(tableDemandFactors, indexValues);
            return GetLoadClassificationsFamily(tableLoadClassifications, indexDemandFactors);
        }

        private static FamilySizeTable GetFamilySizeTable(this IDictionary<string, FamilySizeTable> tables, string name)
        {
            // Keys are lowercased before the suffix test, so the searched name only matches if it
            // is lowercase; when nothing matches, the default pair gives a null table.
            return tables.FirstOrDefault(n => n.Key.ToLower().EndsWith(name)).Value;
        }

        private static Dictionary<int, List<IDemandFactorValue>> GetIndexValues(FamilySizeTable table)
        {
            var result = new Dictionary<int, List<IDemandFactorValue>>();

            // Columns 1 to 4 hold index, demand, limit and size; a row with any unparsable cell,
            // such as a header, is skipped. An index such as "3.0" parses as 3, but "3.5" is
            // rejected.
            for (var row = 0; row < table.NumberOfRows; row++)
            {
                if (!int.TryParse(table.AsValueString(row, 1), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var index)) continue;
                if (!double.TryParse(table.AsValueString(row, 2), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var demand)) continue;
                // Only the limit accepts a leading sign; a negative demand or size fails to parse
                // and the row is skipped.
                if (!double.TryParse(table.AsValueString(row, 3), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var limit)) continue;
                if (!double.TryParse(table.AsValueString(row, 4), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var size)) continue;

                // A negative limit means no upper bound; for example, -1 becomes positive
                // infinity.
                limit = limit < 0 ? double.PositiveInfinity : limit;

                var demandFactorValue = ElectricalElementCreator.CreateDemandFactorValue(size, demand, limit);

                // Rows that share an index collect into one list in table order.
                if (result.ContainsKey(index)) result[index].Add(demandFactorValue);
                else result.Add(index, new List<IDemandFactorValue> { demandFactorValue });
            }

            return result;
        }

        private static Dictionary<int, IDemandFactor> GetIndexDemandFactors(FamilySizeTable table, Dictionary<int, List<IDemandFactorValue>> indexValues)
        {
            var result = new Dictionary<int, IDemandFactor>();

            for (var row = 0; row < table.NumberOfRows; row++)
            {
                // Column 0 is the name, column 1 the index into the value lists, and column 2 the
                // calculation option.
                if (!int.TryParse(table.AsValueString(row, 1), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var index)) continue;
                if (!int.TryParse(table.AsValueString(row, 2), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var calcWith)) continue;
                if (!indexValues.ContainsKey(index)) continue;

                var name = table.AsValueString(row, 0);
                var values = indexValues[index];
                // Option codes above 4 fall back to 0; for example, 7 becomes option 0.
                if (calcWith > 4) calcWith = 0;
                var calcWithOptions = (DemandFactorOptions)calcWith;
                var factor = ElectricalElementCreator.CreateElectricalDemandFactor(_id--, name, calcWithOptions, values);
                // A second row with the same index makes Add throw, which ends the whole read
                // through the catch in GetLoadClassifications.
                result.Add(index, factor);
            }

            return result;
        }

        private static ObservableCollection<ILoadClassification> GetLoadClassificationsFamily(FamilySizeTable table, Dictionary<int, IDemandFactor> indexDemandFactors)
        {
            var result = new ObservableCollection<ILoadClassification>();

            for (var row = 0; row < table.NumberOfRows; row++)
            {
                if (!int.TryParse(table.AsValueString(row, 1), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var index)) continue;
                // Several classifications can share one demand factor object when they carry the
                // same index.
                if (!indexDemandFactors.ContainsKey(index)) continue;

                var name = table.AsValueString(row, 0);
                var demandFactor = indexDemandFactors[index];
                var classification = new SytaDorLoadClassification(_id--, name, demandFactor);
                result.Add(classification);
            }

            return result;
        }

        public static void ImportLoadClassifications(
            ObservableCollection<ILoadClassification> existLoadClassifications,
            ObservableCollection<IDemandFactor> existDemandFactors,
            IList<ILoadClassification> newLoadClassifications,
            Window window)
        {
            _window = window;
            // Classifications can share a demand factor, so duplicates are removed with
            // ElementComparer before merging.
            var newDemandFactors = newLoadClassifications.Select(n => n.DemandFactor).Distinct<IElement>(new ElementComparer()).Select(n => (IDemandFactor)n).ToList();

            // Demand factors are merged first; if the user refuses to replace them, no
            // classifications are imported. Demand factors whose names did not clash stay added.
            if (!AddItems(existDemandFactors, newDemandFactors, DialogTexts.QuestionReplaceDemandFactors)) return;
            AddItems(existLoadClassifications, newLoadClassifications, DialogTexts.QuestionReplaceLoadClassifications);
        }

        private static bool AddItems<T>(ObservableCollection<T> existItems, IList<T> newItems, string message)
        {
            var replaceItems = new List<T>();
            // Names are taken once before any adding, so two new items with the same name are not
            // checked against each other.
            var existItemNames = existItems.Select(n => ((IElement)n).Name).ToList();

            foreach (var item in newItems)
            {
                var val = existItemNames.Contains(((IElement)item).Name);

                if (val)
                {
                    replaceItems.Add(item);
                    continue;
                }

                existItems.Add(item);

                // Each new item is recorded as created under its own id and its collection's
                // element type.
                ElementChangesController.AddCreatedElement(((IElement)item).Id, typeof(T));
            }
            return ReplaceExistItems(ref existItems, replaceItems, message);
        }

        private static bool ReplaceExistItems<T>(ref ObservableCollection<T> existItems, IList<T> replacedItems, string message)
        {
            // With no name clashes, no dialog is shown and the merge counts as accepted.
            if (!replacedItems.Any()) return true;

            var result = MessageBox.Show(
                _window,
                message + "\n\n" + string.Join("\n", replacedItems.Select(n => ((IElement)n).Name).ToList()),
                DialogTitles.Warning,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            // Refusing leaves every clashing item out and tells the caller to stop.
            if (result != MessageBoxResult.Yes)
                return false;

            foreach (var item in replacedItems)
            {
                if (!(item is IElement obj)) continue;
                
                var name = obj.Name;
                // The first existing item with the same name is replaced in place, so the
                // collection keeps its order.
                var exist = existItems.FirstOrDefault(n => ((IElement)n).Name == name);
                if (exist == null) continue;

                var index = existItems.IndexOf(exist);
                existItems.RemoveAt(index);

                // Only ids above zero are recorded as deleted; items with temporary negative ids
                // are simply dropped.
                if (((IElement)exist).Id > 0) ElementChangesController.AddDeletedElement(((IElement)exist).Id);

                existItems.Insert(index, item);

                ElementChangesController.AddCreatedElement(((IElement)item).Id, typeof(T));
            }

            return true;
        }
    }
}
