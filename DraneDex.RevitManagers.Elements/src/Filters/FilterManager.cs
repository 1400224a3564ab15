/*
 * Builds Revit parameter filters for the document's active view and applies colour or halftone
 * overrides to them. Two jobs use it: colour bands for cable tray filling, and highlighting of one
 * electrical circuit's trace, panel and devices. Each public method runs a private worker inside
 * DocumentController.ExecuteTransaction and logs any exception. A worker first calls ClearFilters,
 * which removes this job's tagged filters and stores every other filter with its overrides.
 * SetFilters then turns shared-parameter GUIDs into rules and gets or creates each named filter,
 * and AddExistFilters puts the stored filters back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using RevitAPIVersions.Resolver;

namespace DraneDex.RevitManagers.Elements.Filters
{
    /// <summary>
    /// An instance stays bound to one document, but every public method reads the active view again
    /// through a new UIDocument, so the view it works on can change between calls.
    /// </summary>
    public class FilterManager
    {
        #region Fields

        private readonly Document _document;

        /// <summary>
        /// IsContainsTags checks names against this list, so a filter named with a tag missing from
        /// it is never found by RemoveFiltersFromView or RemoveFiltersFromDocument.
        /// </summary>
        private readonly List<string> _tags = new List<string> { TagTemporary, TagTracePathFilling };

        /// <summary>
        /// Marks circuit-highlight filters, whose names become "### Electrical Circuit (42) - Trace
        /// ###" for a circuit with Id 42.
        /// </summary>
        private const string TagTemporary = "###";

        /// <summary>
        /// Marks the filling-band filters, whose names become "% Cable Trays Filling = 0 %".
        /// </summary>
        private const string TagTracePathFilling = "%";

        /// <summary>
        /// Written by ClearFilters and read then emptied by AddExistFilters, so each worker must
        /// call the two as a pair on the same view; null until the first ClearFilters.
        /// </summary>
        private Dictionary<ElementId, OverrideGraphicSettings> _existFilterGraphicSettings;

        #endregion

        #region Propertys

        /// <summary>
        /// A new collector runs on every read, so GetFilter also sees filters created earlier in
        /// the same transaction.
        /// </summary>
        private List<ParameterFilterElement> AllFilters => new FilteredElementCollector(_document).OfClass(typeof(ParameterFilterElement)).OfType<ParameterFilterElement>().ToList();

        #endregion

        #region Ctor

        /// <summary>
        /// Needs DocumentController.Document to be set already, for example by the other
        /// constructor; otherwise it throws NullReferenceException.
        /// </summary>
        public FilterManager()
        {
            if (DocumentController.Document == null) throw new NullReferenceException();
            
            _document = DocumentController.Document;
        }

        /// <summary>
        /// Also stores the document in DocumentController.Document, so a later parameterless
        /// FilterManager picks this document up.
        /// </summary>
        public FilterManager(Document document)
        {
            _document = document;
            DocumentController.Document = document;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Exceptions are logged and swallowed, so the caller gets no signal that no filters were
        /// added.
        /// </summary>
        public void AddTracePathFillingFilters()
        {
            try
            {
                var uiDocument = new UIDocument(_document);
                var activeView = uiDocument.ActiveView;
                DocumentController.ExecuteTransaction(() => AddTracePathFillingFiltersTransaction(activeView), TransactionNames.AddFilters);

            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }
        
        /// <summary>
        /// The bands overlap: a filling of 0.05 meets every LessOrEqual rule from 0.1 to 0.7. Which
        /// colour shows is settled by the view's filter order, and here that order follows the
        /// order of these calls.
        /// </summary>
        private void AddTracePathFillingFiltersTransaction(View activeView)
        {
            // Only applied "%" filters are dropped for good; any "###" circuit filters on the view
            // are stored with the rest and come back at the end.
            ClearFilters(activeView, TagTracePathFilling);

            // The value is a string, so CreateEqualsFilterRule takes its string branch rather than
            // a numeric overload.
            SetFilters(activeView,
            "Trace = \"\"",
            TagTracePathFilling,
            CategorySets.CableTrayConduits,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTrace.Guid, "", FilterRuleMode.Equals),
            },
            BuiltInFilterGraphicSettings.Halftone);

            // 0.0 is a double, so the rule gets tolerance 0.001 and matches fillings within 0.001
            // of zero.
            SetFilters(activeView,
            "Cable Trays Filling = 0",
            TagTracePathFilling,
            CategorySets.CableTrays,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid, 0.0, FilterRuleMode.Equals),
            },
            BuiltInFilterGraphicSettings.SolidWhite);

            // Filling is compared as a fraction, so 0.1 here is the 10 percent band.
            SetFilters(activeView,
            "Cable Trays Filling less 10",
            TagTracePathFilling,
            CategorySets.CableTrays,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid, 0.1, FilterRuleMode.LessOrEqual),
            },
            BuiltInFilterGraphicSettings.SolidBlueLight);

            SetFilters(activeView,
            "Cable Trays Filling less 20",
            TagTracePathFilling,
            CategorySets.CableTrays,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid, 0.2, FilterRuleMode.LessOrEqual),
            },
            BuiltInFilterGraphicSettings.SolidGreenLight);

            SetFilters(activeView,
            "Cable Trays Filling less 30",
            TagTracePathFilling,
            CategorySets.CableTrays,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid, 0.3, FilterRuleMode.LessOrEqual),
            },
            BuiltInFilterGraphicSettings.SolidGreen);

            SetFilters(activeView,
            "Cable Trays Filling less 40",
            TagTracePathFilling,
            CategorySets.CableTrays,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid, 0.4, FilterRuleMode.LessOrEqual),
            },
            BuiltInFilterGraphicSettings.SolidGreenDark);
            
            SetFilters(activeView,
            "Cable Trays Filling less 50",
            TagTracePathFilling,
            CategorySets.CableTrays,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid, 0.5, FilterRuleMode.LessOrEqual),
            },
            BuiltInFilterGraphicSettings.SolidYellow);

            SetFilters(activeView,
            "Cable Trays Filling less 60",
            TagTracePathFilling,
            CategorySets.CableTrays,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid, 0.6, FilterRuleMode.LessOrEqual),
            },
            BuiltInFilterGraphicSettings.SolidOrange);
            
            SetFilters(activeView,
            "Cable Trays Filling less 70",
            TagTracePathFilling,
            CategorySets.CableTrays,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid, 0.7, FilterRuleMode.LessOrEqual),
            },
            BuiltInFilterGraphicSettings.SolidRed);

            // Greater than 0.7 covers the fillings that none of the LessOrEqual bands reach.
            SetFilters(activeView,
            "Cable Trays Filling greater 70",
            TagTracePathFilling,
            CategorySets.CableTrays,
            new List<FilterRuleParameter>()
            {
                new FilterRuleParameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid, 0.7, FilterRuleMode.Greater),
            },
            BuiltInFilterGraphicSettings.SolidRedDark);

            // Stored filters go back after the bands, so they sit after the new filters in the
            // view's list.
            AddExistFilters(activeView);
        }

        /// <summary>
        /// Failures are logged only; the view may keep whatever filters were set before the
        /// exception.
        /// </summary>
        public void CreateElectricalCircuitFilter(IElectricalCircuit electricalCircuit)
        {
            try
            {
                DocumentController.ExecuteTransaction(() => CreateElectricalCircuitFilterTransaction(electricalCircuit), TransactionNames.AddFilters);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Only one circuit is highlighted at a time, because ClearFilters drops every applied
        /// "###" filter first. Filter elements from earlier circuits stay in the document and are
        /// reused by name.
        /// </summary>
        private void CreateElectricalCircuitFilterTransaction(IElectricalCircuit electricalCircuit)
        {
            // For Id 42 this gives "#42#". If the Ids_Refs text wraps each id in # the same way, a
            // Contains match for 42 cannot hit 142.
            var ids = $"#{electricalCircuit.Id}#";
            var idElectricalPanel = electricalCircuit.ElectricalPanel.Id;
            var uiDocument = new UIDocument(_document);
            var activeView = uiDocument.ActiveView;
            ClearFilters(activeView, TagTemporary);
            // Cable trays and conduits whose Ids_Refs holds the circuit id get red projection
            // lines.
            SetFilters(activeView,
                $"Electrical Circuit ({electricalCircuit.Id}) - Trace",
                TagTemporary,
                CategorySets.CableTrayConduits,
                new List<FilterRuleParameter>()
                {
                    new FilterRuleParameter(SytaDorSharedParameters.Ids_Refs.Guid, ids, FilterRuleMode.Contains),
                },
                BuiltInFilterGraphicSettings.LinesRed);
            // The complement of the trace filter; every other tray and conduit is halftoned.
            SetFilters(activeView,
                $"!(Electrical Circuit ({electricalCircuit.Id}) - Trace)",
                TagTemporary,
                CategorySets.CableTrayConduits,
                new List<FilterRuleParameter>()
                {
                    new FilterRuleParameter(SytaDorSharedParameters.Ids_Refs.Guid, ids, FilterRuleMode.NotContains),
                },
                BuiltInFilterGraphicSettings.Halftone);
            // The panel is matched through the Id shared parameter. The runtime type of the panel
            // id decides which Equals overload CreateEqualsFilterRule uses.
            SetFilters(activeView,
                $"Electrical Circuit ({electricalCircuit.Id}) - Panel",
                TagTemporary,
                new List<BuiltInCategory>()
                {
                    BuiltInCategory.OST_ElectricalEquipment,
                },
                new List<FilterRuleParameter>()
                {
                    new FilterRuleParameter(SytaDorSharedParameters.Id.Guid, idElectricalPanel, FilterRuleMode.Equals),
                },
                BuiltInFilterGraphicSettings.LinesRed);
            // Example: an int Id of 42 uses the int overload; a non-numeric Id falls to the string
            // overload through ToString.
            SetFilters(activeView,
                $"Electrical Circuit ({electricalCircuit.Id}) - Elements",
                TagTemporary,
                CategorySets.ElectricalDevices,
                new List<FilterRuleParameter>()
                {
                    new FilterRuleParameter(SytaDorSharedParameters.Id_ElectricalSystem.Guid, electricalCircuit.Id, FilterRuleMode.Equals),
                },
                BuiltInFilterGraphicSettings.LinesRed);
            // If one of the two shared parameters is missing from the document, its Id stays null
            // and GetRules drops it, so the filter is built from the other rule alone.
            SetFilters(activeView,
                $"!(Electrical Circuit ({electricalCircuit.Id}) - Elements)",
                TagTemporary,
                CategorySets.ElectricalDevices,
                new List<FilterRuleParameter>()
                {
                    new FilterRuleParameter(SytaDorSharedParameters.Id_ElectricalSystem.Guid, electricalCircuit.Id, FilterRuleMode.NotEquals),
                    new FilterRuleParameter(SytaDorSharedParameters.Id.Guid, idElectricalPanel, FilterRuleMode.NotEquals),
                },
                BuiltInFilterGraphicSettings.Halftone);
            AddExistFilters(activeView);
        }

        /// <summary>
        /// Runs RemoveFiltersFromViewTransaction in its own transaction and logs failures.
        /// </summary>
        public void RemoveFiltersFromView()
        {
            try
            {
                DocumentController.ExecuteTransaction(RemoveFiltersFromViewTransaction, TransactionNames.Delete);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Runs RemoveFiltersFromDocumentTransaction in its own transaction and logs failures.
        /// </summary>
        public void RemoveFiltersFromDocument()
        {
            try
            {
                DocumentController.ExecuteTransaction(RemoveFiltersFromDocumentTransaction, TransactionNames.Delete);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Must run inside an open transaction because it changes the view. Filter elements stay in
        /// the document; only their use on the active view ends.
        /// </summary>
        public void RemoveFiltersFromViewTransaction()
        {
            var uiDocument = new UIDocument(_document);
            var activeView = uiDocument.ActiveView;
            var allTemporaryFilterIds = ElementCollector.GetParameterFilterElement(_document).Where(n => IsContainsTags(n.Name)).Select(n => n.Id).ToList();
            var filters = activeView.GetFilters();
            // Intersecting with the view's own filters means RemoveFilter is called only for
            // filters applied to this view.
            var temporaryFilterIds = filters.Intersect(allTemporaryFilterIds).ToList();
            temporaryFilterIds.ForEach(activeView.RemoveFilter);
        }
        
        /// <summary>
        /// Deletes every tagged filter element in the document, whether or not any view applies it.
        /// </summary>
        private void RemoveFiltersFromDocumentTransaction()
        {
            var filters = ElementCollector.GetParameterFilterElement(_document).Where(n => IsContainsTags(n.Name)).Select(n => n.Id).ToList();
            _document.Delete(filters);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// A name counts only when it starts and ends with the same tag: "% Cable Trays Filling = 0
        /// %" is true, "% Cable Trays" is false.
        /// </summary>
        private bool IsContainsTags(string text)
        {
            foreach (var tag in _tags)
            {
                if (text.StartsWith(tag) && text.EndsWith(tag)) return true;
            }

            return false;
        }

        /// <summary>
        /// Applied filters with this tag are removed and discarded. Every other filter is stored
        /// with its overrides and removed, so the new filters are added before them. Filters with
        /// this tag that are not applied to the view are left alone.
        /// </summary>
        private void ClearFilters(View view, string tag)
        {
            var filtersTemporary = ElementCollector.GetParameterFilterElement(_document).Where(n => n.Name.StartsWith(tag) && n.Name.EndsWith(tag)).Select(n => n.Id).ToList();
            filtersTemporary.Where(view.IsFilterApplied).ToList().ForEach(view.RemoveFilter);
            // This overwrites any earlier snapshot; calling ClearFilters twice without
            // AddExistFilters between them loses the first set.
            _existFilterGraphicSettings = view.GetFilters().ToDictionary(n => n, view.GetFilterOverrides);
            _existFilterGraphicSettings.Keys.ToList().ForEach(view.RemoveFilter);
        }

        /// <summary>
        /// Re-adds each stored filter and restores its overrides, which keeps the view's other
        /// filters as they were.
        /// </summary>
        private void AddExistFilters(View view)
        {
            // Guards against a call made before any ClearFilters.
            if (_existFilterGraphicSettings == null) return;

            foreach (var pair in _existFilterGraphicSettings)
            {
                var key = pair.Key;
                view.AddFilter(key);
                view.SetFilterOverrides(key, pair.Value);
            }
            // Reset to empty so a second call adds nothing again.
            _existFilterGraphicSettings = new Dictionary<ElementId, OverrideGraphicSettings>();
        }

        /// <summary>
        /// Returns without error or log when SetIdsParameters fails, so a missing shared parameter
        /// just means no filter.
        /// </summary>
        private void SetFilters(View activeView, string name, string tag, IList<BuiltInCategory> categories, IList<FilterRuleParameter> filterRuleParameters, BuiltInFilterGraphicSettings builtInFilterGraphicSettings)
        {
            var idsCategories = categories.Select(n => new ElementId(n)).ToList();
            if (!SetIdsParameters(filterRuleParameters, idsCategories)) return;
            var rules = GetRules(filterRuleParameters);
            // With tag "%" and name "Cable Trays Filling = 0" this gives "% Cable Trays Filling =
            // 0 %", the form that IsContainsTags and ClearFilters match.
            var fullName = tag + " " + name + " " + tag;
            SetFilter(activeView, fullName, idsCategories, rules, builtInFilterGraphicSettings);
        }

        /// <summary>
        /// Fills in FilterRuleParameter.Id for each GUID found among the document's shared
        /// parameters. It returns false when none is found, or when none of those found can be
        /// filtered on across all the categories. A found parameter that is not filterable still
        /// gets its Id.
        /// </summary>
        private bool SetIdsParameters(IList<FilterRuleParameter> filterRuleParameters, IList<ElementId> idsCategories)
        {
            var guids = filterRuleParameters.Select(n => n.Guid);
            var dictionaryIdsParameters = ElementCollector.GetSharedParameterElements(_document).Where(n => guids.Contains(n.GuidValue)).ToDictionary(n => n.GuidValue, n => n.Id);
            var idsFilterableParametersInCommon = ParameterFilterUtilities.GetFilterableParametersInCommon(_document, idsCategories);

            // Filterable-in-common means valid for every category in the list, so adding a
            // category can make this check fail.
            if (!dictionaryIdsParameters.Any() || !idsFilterableParametersInCommon.Intersect(dictionaryIdsParameters.Values).Any()) return false;

            foreach (var filterRuleParameter in filterRuleParameters)
            {
                var guid = filterRuleParameter.Guid;
                if (dictionaryIdsParameters.ContainsKey(guid)) filterRuleParameter.Id = dictionaryIdsParameters[guid];
            }    

            return true;
        }

        /// <summary>
        /// Rules whose GUID was not found keep a null Id and are skipped. When SetIdsParameters
        /// returned true, at least one rule has an Id, so the list is not empty.
        /// </summary>
        private static IList<FilterRule> GetRules(IList<FilterRuleParameter> filterRuleParameters)
        {
            var rules = new List<FilterRule>();
            foreach (var filterRuleParameter in filterRuleParameters)
            {
                if (filterRuleParameter.Id == null) continue;
                rules.Add(CreateFilterRule(filterRuleParameter));
            }
            return rules;
        }

        /// <summary>
        /// The mode picks the factory family. Contains and NotContains always compare text through
        /// ToString, and their false argument is the factory's case-sensitivity flag.
        /// </summary>
        private static FilterRule CreateFilterRule(FilterRuleParameter filterRuleParameter)
        {
            var idParameter = filterRuleParameter.Id;
            var value = filterRuleParameter.Value;
            switch (filterRuleParameter.FilterRuleMode)
            {
                case FilterRuleMode.Contains:
                    return ParameterFilterRuleFactory.CreateContainsRule(idParameter, value.ToString(), false);
                case FilterRuleMode.Equals:
                    return CreateEqualsFilterRule(idParameter, value);
                case FilterRuleMode.Greater:
                    return CreateGreaterFilterRule(idParameter, value);
                case FilterRuleMode.GreaterOrEqual:
                    return CreateGreaterOrEqualFilterRule(idParameter, value);
                case FilterRuleMode.Less:
                    return CreateLessFilterRule(idParameter, value);
                case FilterRuleMode.LessOrEqual:
                    return CreateLessOrEqualFilterRule(idParameter, value);
                case FilterRuleMode.NotContains:
                    return ParameterFilterRuleFactory.CreateNotContainsRule(idParameter, value.ToString(), false);
                case FilterRuleMode.NotEquals:
                    return CreateNotEqualsFilterRule(idParameter, value);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Checks run in order: double with tolerance 0.001, then ElementId, then int. Any other
        /// type, such as a float or long, falls to the string overload through ToString.
        /// </summary>
        private static FilterRule CreateEqualsFilterRule(ElementId idParameter, object value)
        {
            switch (value)
            {
                case double d:
                    return ParameterFilterRuleFactory.CreateEqualsRule(idParameter, d, 0.001);
                case ElementId id:
                    return ParameterFilterRuleFactory.CreateEqualsRule(idParameter, id);
                case int i:
                    return ParameterFilterRuleFactory.CreateEqualsRule(idParameter, i);
                default:
                    return ParameterFilterRuleFactory.CreateEqualsRule(idParameter, value.ToString(), false);
            }
        }

        /// <summary>
        /// Same type dispatch as CreateEqualsFilterRule, for strict less-than.
        /// </summary>
        private static FilterRule CreateLessFilterRule(ElementId idParameter, object value)
        {
            switch (value)
            {
                case double d:
                    return ParameterFilterRuleFactory.CreateLessRule(idParameter, d, 0.001);
                case ElementId id:
                    return ParameterFilterRuleFactory.CreateLessRule(idParameter, id);
                case int i:
                    return ParameterFilterRuleFactory.CreateLessRule(idParameter, i);
                default:
                    return ParameterFilterRuleFactory.CreateLessRule(idParameter, value.ToString(), false);
            }
        }

        /// <summary>
        /// Same type dispatch, for less-or-equal; the filling bands use its double branch.
        /// </summary>
        private static FilterRule CreateLessOrEqualFilterRule(ElementId idParameter, object value)
        {
            switch (value)
            {
                case double d:
                    return ParameterFilterRuleFactory.CreateLessOrEqualRule(idParameter, d, 0.001);
                case ElementId id:
                    return ParameterFilterRuleFactory.CreateLessOrEqualRule(idParameter, id);
                case int i:
                    return ParameterFilterRuleFactory.CreateLessOrEqualRule(idParameter, i);
                default:
                    return ParameterFilterRuleFactory.CreateLessOrEqualRule(idParameter, value.ToString(), false);
            }
        }

        /// <summary>
        /// Same type dispatch, for strict greater-than; the top filling band uses it.
        /// </summary>
        private static FilterRule CreateGreaterFilterRule(ElementId idParameter, object value)
        {
            switch (value)
            {
                case double d:
                    return ParameterFilterRuleFactory.CreateGreaterRule(idParameter, d, 0.001);
                case ElementId id:
                    return ParameterFilterRuleFactory.CreateGreaterRule(idParameter, id);
                case int i:
                    return ParameterFilterRuleFactory.CreateGreaterRule(idParameter, i);
                default:
                    return ParameterFilterRuleFactory.CreateGreaterRule(idParameter, value.ToString(), false);
            }
        }

        /// <summary>
        /// Same type dispatch, for greater-or-equal.
        /// </summary>
        private static FilterRule CreateGreaterOrEqualFilterRule(ElementId idParameter, object value)
        {
            switch (value)
            {
                case double d:
                    return ParameterFilterRuleFactory.CreateGreaterOrEqualRule(idParameter, d, 0.001);
                case ElementId id:
                    return ParameterFilterRuleFactory.CreateGreaterOrEqualRule(idParameter, id);
                case int i:
                    return ParameterFilterRuleFactory.CreateGreaterOrEqualRule(idParameter, i);
                default:
                    return ParameterFilterRuleFactory.CreateGreaterOrEqualRule(idParameter, value.ToString(), false);
            }
        }

        /// <summary>
        /// Same type dispatch, for not-equal; the circuit complement filter uses it.
        /// </summary>
        private static FilterRule CreateNotEqualsFilterRule(ElementId idParameter, object value)
        {
            switch (value)
            {
                case double d:
                    return ParameterFilterRuleFactory.CreateNotEqualsRule(idParameter, d, 0.001);
                case ElementId id:
                    return ParameterFilterRuleFactory.CreateNotEqualsRule(idParameter, id);
                case int i:
                    return ParameterFilterRuleFactory.CreateNotEqualsRule(idParameter, i);
                default:
                    return ParameterFilterRuleFactory.CreateNotEqualsRule(idParameter, value.ToString(), false);
            }
        }

        /// <summary>
        /// An error while creating or styling one filter is logged with its categories and does not
        /// stop the remaining SetFilters calls. SetFilterOverrides also applies the filter to the
        /// view when it is not yet applied.
        /// </summary>
        private void SetFilter(View view, string name, IList<ElementId> idsCategories, IList<FilterRule> rules, BuiltInFilterGraphicSettings builtInFilterGraphicSettings)
        {
            try
            {
                var parameterFilterElement = GetFilter(name, idsCategories, rules);
                var graphicSettings = new OverrideGraphicSettings();
                SetGraphicSettings(builtInFilterGraphicSettings , graphicSettings);
                view.SetFilterOverrides(parameterFilterElement.Id, graphicSettings);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // Casts each category id back to BuiltInCategory so the log shows readable names.
                Logger.Error("Categories: " + idsCategories.Select(n => (BuiltInCategory)n.IntegerValue).ToList().EnumerableToString("\n\t"));
            }
        }

        /// <summary>
        /// Reuses a filter by exact name without updating its categories or rules. Changing a rule
        /// here without changing the name leaves existing documents on the old rule.
        /// </summary>
        private ParameterFilterElement GetFilter(string name, IList<ElementId> idsCategories, IList<FilterRule> rules)
        {
            return AllFilters.FirstOrDefault(n => n.Name == name) ?? RevitVersionResolver.CreateParameterFilterElement(_document, name, idsCategories, rules);
        }

        /// <summary>
        /// Looks for a solid fill pattern on every call, then writes the chosen style into
        /// graphicSettings.
        /// </summary>
        private void SetGraphicSettings(BuiltInFilterGraphicSettings builtInFilterGraphicSettings, OverrideGraphicSettings graphicSettings)
        {
            var solidPatterns = new FilteredElementCollector(_document).OfClass(typeof(FillPatternElement)).OfType<FillPatternElement>().ToList();
            // The null-conditional checks skip patterns that cannot be read; with no solid fill in
            // the document, solidPattern is null.
            var solidPattern = solidPatterns.FirstOrDefault(n => n?.GetFillPattern()?.IsSolidFill ?? false);

            switch (builtInFilterGraphicSettings)
            {
                // Default leaves the overrides empty, so the filter is applied with no visible
                // change.
                case BuiltInFilterGraphicSettings.Default:
                    break;
                case BuiltInFilterGraphicSettings.Halftone:
                    graphicSettings.SetHalftone(true);
                    break;
                case BuiltInFilterGraphicSettings.Invisible:
                    RevitVersionResolver.SetSurfaceForegroundPatternVisible(graphicSettings);
                    break;
                case BuiltInFilterGraphicSettings.SolidBlueLight:
                    SetProjectionFill(graphicSettings, solidPattern, new Color(50, 200, 255));
                    break;
                case BuiltInFilterGraphicSettings.SolidGreen:
                    SetProjectionFill(graphicSettings, solidPattern, new Color(0, 255, 0));
                    break;
                case BuiltInFilterGraphicSettings.SolidGreenDark:
                    SetProjectionFill(graphicSettings, solidPattern, new Color(0, 128, 0));
                    break;
                case BuiltInFilterGraphicSettings.SolidGreenLight:
                    SetProjectionFill(graphicSettings, solidPattern, new Color(192, 255, 192));
                    break;
                case BuiltInFilterGraphicSettings.SolidOrange:
                    SetProjectionFill(graphicSettings, solidPattern, new Color(255, 128, 0));
                    break;
                case BuiltInFilterGraphicSettings.SolidRed:
                    SetProjectionFill(graphicSettings, solidPattern, new Color(255, 0, 0));
                    break;
                case BuiltInFilterGraphicSettings.SolidRedDark:
                    SetProjectionFill(graphicSettings, solidPattern, new Color(128, 0, 0));
                    break;
                case BuiltInFilterGraphicSettings.SolidWhite:
                    SetProjectionFill(graphicSettings, solidPattern, new Color(255, 255, 255));
                    break;
                case BuiltInFilterGraphicSettings.SolidYellow:
                    SetProjectionFill(graphicSettings, solidPattern, new Color(255, 255, 0));
                    break;
                // Only projection line colour is set, so surfaces keep their normal look.
                case BuiltInFilterGraphicSettings.LinesRed:
                    graphicSettings.SetProjectionLineColor(new Color(255, 0, 0));
                    break;
                default:
                    // Thrown for a value with no case; SetFilter catches and logs it, so that
                    // filter gets no overrides.
                    throw new ArgumentOutOfRangeException(nameof(builtInFilterGraphicSettings), builtInFilterGraphicSettings, null);
            }
        }

        /// <summary>
        /// Without a solid pattern the colour goes to projection lines instead. The surface
        /// foreground pattern colour is set in both cases.
        /// </summary>
        private static void SetProjectionFill(OverrideGraphicSettings graphicSettings, FillPatternElement solidPattern, Color color)
        {
            if (solidPattern != null) RevitVersionResolver.SetSurfaceForegroundPatternId(graphicSettings, solidPattern);
            else graphicSettings.SetProjectionLineColor(color);
            RevitVersionResolver.SetSurfaceForegroundPatternColor(graphicSettings, color);
        }

        #endregion

        #region Nested

        /// <summary>
        /// Each value maps to one case in SetGraphicSettings.
        /// </summary>
        private enum BuiltInFilterGraphicSettings
        {
            Default,
            Halftone,
            Invisible,
            LinesRed,
            SolidBlueLight,
            SolidGreen,
            SolidGreenLight,
            SolidOrange,
            SolidRed,
            SolidRedDark,
            SolidWhite,
            SolidYellow,
            SolidGreenDark,
        }

        /// <summary>
        /// Each value maps to one factory family in CreateFilterRule.
        /// </summary>
        private enum FilterRuleMode
        {
            Contains,
            Equals,
            Greater,
            GreaterOrEqual,
            Less,
            LessOrEqual,
            NotContains,
            NotEquals,
        }

        /// <summary>
        /// One rule's specification: Guid and Value are fixed, and Id is filled later by
        /// SetIdsParameters.
        /// </summary>
        private class FilterRuleParameter
        {
            public FilterRuleParameter(Guid guid, object value, FilterRuleMode filterRuleMode)
            {
                Guid = guid;
                Value = value;
                FilterRuleMode = filterRuleMode;
            }

            public Guid Guid { get; }

            /// <summary>
            /// Null means the GUID was not found as a shared parameter, and GetRules skips the
            /// rule.
            /// </summary>
            public ElementId Id { get; set; }

            /// <summary>
            /// The runtime type of this object picks the factory overload in the Create…FilterRule
            /// methods.
            /// </summary>
            public object Value { get; }

            public FilterRuleMode FilterRuleMode { get; }

            /// <summary>
            /// Gives a readable form of the rule for logging and debugging.
            /// </summary>
            public override string ToString()
            {
                return $"['{Guid}'] [{Id}] {FilterRuleMode}: {Value}";
            }
        }

        #endregion
    }
}
