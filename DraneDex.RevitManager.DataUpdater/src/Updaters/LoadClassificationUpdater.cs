/*
 * Pushes pending edits to demand factors and load classifications, as recorded by
 * ElementChangesController, into the active Revit document. Update either works inside a
 * transaction that is already open or opens its own, and commits it only when some step reports a
 * change. UpdateElements runs the controller's delete and rename steps, then creations, then
 * property changes, and finally resets the controller. A newly created Revit element gets a new
 * id, so its app object in ElectricalData is replaced by a clone carrying that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;

using RevitAPIVersions.Resolver;

namespace DraneDex.RevitManager.DataUpdater.Updaters
{
    internal class LoadClassificationUpdater
    {
        #region Fields

        /// <summary>
        /// Set at the start of each Update from DocumentController, so every helper works on the
        /// document that is current for that call.
        /// </summary>
        private Document _document;

        #endregion

        #region Methods

        internal void Update()
        {
            _document = DocumentController.Document;

            // When a transaction is already open the document is modifiable, and the work joins
            // that transaction; a read-only document also skips opening one here.
            if (_document.IsModifiable || _document.IsReadOnly)
                UpdateElements();
            else using (Transaction t = new Transaction(_document, TransactionNames.LoadClassifications))
            {
                t.Start();
                bool hasChanges = UpdateElements();

                // Rolls back when no step reported a change.
                if (hasChanges)
                    t.Commit();
                else
                    t.RollBack();
            }
        }

        private bool UpdateElements()
        {
            // The non-short-circuit | makes every step run even after an earlier one returns true;
            // with || the later steps would be skipped.
            bool hasChanges = ElementChangesController.DeleteElements(_document)
                              | ElementChangesController.RenameElements(_document)
                              | CreateElements()
                              | ChangeElements();

            // Called whatever the steps above returned, including when they caught and logged
            // exceptions.
            ElementChangesController.ResetAll();

            return hasChanges;
        }

        /// <summary>
        /// Logs any exception and still reports creations already made, so they are committed with
        /// the open transaction.
        /// </summary>
        private bool CreateElements()
        {
            bool hasChanges = false;
            try
            {
                if (!ElementChangesController.HasCreated) return false;

                IDictionary<int, Type> createdElements = ElementChangesController.GetCreatedElements();

                foreach (KeyValuePair<int, Type> item in createdElements)
                {
                    // Demand factors are matched here only by the interface type, while load
                    // classifications match either the interface or the concrete type; entries of
                    // any other type are ignored.
                    if (item.Value == typeof(IDemandFactor))
                        hasChanges |= CreateRevitDemandFactor(item.Key);
                    else if (item.Value == typeof(ILoadClassification)
                          || item.Value == typeof(SytaDorLoadClassification))
                        hasChanges |= CreateRevitLoadClassification(item.Key);
                }

                return hasChanges;
            }
            catch (Exception ex)
            {
                ServicePrograms.Logger.Logger.Error(ex);
                return hasChanges;
            }
        }

        /// <summary>
        /// Creates the Revit definition under the app object's name, copies its settings, then
        /// swaps the app object for a clone that carries the new Revit element id.
        /// </summary>
        private bool CreateRevitDemandFactor(int id)
        {
            IDemandFactor appDemandFactor = ElectricalData.DemandFactors.FirstOrDefault(n => n.Id == id);
            // Also returns false when CreateRevitLoadClassification already created this factor
            // earlier in the loop, because the object with the old id has by then been removed.
            if (appDemandFactor == null) return false;

            ElectricalDemandFactorDefinition revitDemandFactor = ElectricalDemandFactorDefinition.Create(_document, appDemandFactor.Name);
            SetRevitDemandFactorProperties(appDemandFactor, revitDemandFactor);

            int newId = revitDemandFactor.Id.IntegerValue;
            // The clone must be a SytaDorDemandFactor, or the cast throws and CreateElements logs
            // the exception.
            SytaDorDemandFactor refreshAppDemandFactor = (SytaDorDemandFactor)appDemandFactor.Clone(newId);
            ElectricalData.DemandFactors.Remove(appDemandFactor);
            ElectricalData.DemandFactors.Add(refreshAppDemandFactor);
            // Example: if the pending factor had id -3 and Revit assigned 412, every load
            // classification whose DemandFactor.Id was -3 now references the clone with id 412;
            // ToList fixes the matches before reassignment.
            ElectricalData.LoadClassifications
                                               .Where(n => n.DemandFactor.Id == id)
                                               .ToList()
                                               .ForEach(n => n.DemandFactor = refreshAppDemandFactor);

            return true;
        }

        /// <summary>
        /// Mirrors CreateRevitDemandFactor for a load classification, first creating its demand
        /// factor if that factor is still pending.
        /// </summary>
        private bool CreateRevitLoadClassification(int id)
        {
            ILoadClassification appLoadClassification = ElectricalData.LoadClassifications.FirstOrDefault(n => n.Id == id);
            if (appLoadClassification == null) return false;

            ElectricalLoadClassification revitLoadClassification = ElectricalLoadClassification.Create(_document, appLoadClassification.Name);
            int demandFactorId = appLoadClassification.DemandFactor.Id;

            // A negative demand factor id that is still listed among created elements is created
            // first; that call repoints this classification's DemandFactor to the clone, which is
            // why the next line re-reads DemandFactor.Id instead of using demandFactorId.
            if (demandFactorId < 0 && ElementChangesController.GetCreatedElements().ContainsKey(demandFactorId))
                CreateRevitDemandFactor(demandFactorId);

            revitLoadClassification.DemandFactorId = new ElementId(appLoadClassification.DemandFactor.Id);

            int newId = revitLoadClassification.Id.IntegerValue;
            ILoadClassification newAppLoadClassification = (ILoadClassification)appLoadClassification.Clone(newId);
            ElectricalData.LoadClassifications.Remove(appLoadClassification);
            ElectricalData.LoadClassifications.Add(newAppLoadClassification);

            return true;
        }

        /// <summary>
        /// On an exception this logs and returns false, even if items handled before the exception
        /// already returned true.
        /// </summary>
        private bool ChangeElements()
        {
            try
            {
                if (!ElementChangesController.HasChanges) return false;

                // Both Revit lists are collected once per call, so each changed item is matched by
                // integer id without another document query.
                List<ElectricalDemandFactorDefinition> revitDemandFactors = new FilteredElementCollector(_document)
                                                                            .OfCategory(BuiltInCategory.OST_ElectricalDemandFactorDefinitions)
                                                                            .OfType<ElectricalDemandFactorDefinition>().ToList();

                List<ElectricalLoadClassification> revitLoadClassifications = new FilteredElementCollector(_document)
                                                                              .OfCategory(BuiltInCategory.OST_ElectricalLoadClassifications)
                                                                              .OfType<ElectricalLoadClassification>().ToList();

                IDictionary<int, Type> changedElements = ElementChangesController.GetChangedElements();
                bool hasChanges = false;

                foreach (KeyValuePair<int, Type> item in changedElements)
                {
                    // Unlike CreateElements, demand factors here match either the interface or the
                    // concrete type.
                    if (item.Value == typeof(IDemandFactor) || item.Value == typeof(SytaDorDemandFactor))
                        hasChanges |= ChangeRevitDemandFactor(item.Key, revitDemandFactors);
                    else if (item.Value == typeof(ILoadClassification)
                          || item.Value == typeof(SytaDorLoadClassification))
                        hasChanges |= ChangeRevitLoadClassification(item.Key, revitLoadClassifications);
                }

                return hasChanges;
            }
            catch (Exception ex)
            {
                ServicePrograms.Logger.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns false when either the app object or the Revit element with this id is missing.
        /// </summary>
        private static bool ChangeRevitDemandFactor(int id, IEnumerable<ElectricalDemandFactorDefinition> revitDemandFactors)
        {
            IDemandFactor appDemandFactor = ElectricalData.DemandFactors.FirstOrDefault(n => n.Id == id);
            ElectricalDemandFactorDefinition revitDemandFactor = revitDemandFactors.FirstOrDefault(n => n.Id.IntegerValue == id);

            if (appDemandFactor == null || revitDemandFactor == null) return false;
            // The name is assigned only when it differs.
            if (revitDemandFactor.Name != appDemandFactor.Name) revitDemandFactor.Name = appDemandFactor.Name;

            SetRevitDemandFactorProperties(appDemandFactor, revitDemandFactor);
            return true;
        }

        private static bool ChangeRevitLoadClassification(int id, IEnumerable<ElectricalLoadClassification> revitLoadClassifications)
        {
            ILoadClassification appLoadClassification = ElectricalData.LoadClassifications.FirstOrDefault(n => n.Id == id);
            ElectricalLoadClassification revitLoadClassification = revitLoadClassifications.FirstOrDefault(n => n.Id.IntegerValue == id);

            if (appLoadClassification == null || revitLoadClassification == null) return false;
            if (revitLoadClassification.Name != appLoadClassification.Name) revitLoadClassification.Name = appLoadClassification.Name;

            int demandFactorId = appLoadClassification.DemandFactor.Id;
            // The demand factor reference is reassigned on every change, whether or not it
            // differs.
            revitLoadClassification.DemandFactorId = new ElementId(demandFactorId);

            return true;
        }

        private static void SetRevitDemandFactorProperties(IDemandFactor appDemandFactor, ElectricalDemandFactorDefinition revitDemandFactor)
        {
            // The enum cast maps by numeric value, so the app's option values must line up with
            // ElectricalDemandFactorRule.
            revitDemandFactor.RuleType = (ElectricalDemandFactorRule)appDemandFactor.CalculateOptions;
            revitDemandFactor.AdditionalLoad = appDemandFactor.AdditionalLoad;
            // Derived from the load: 0 clears the flag, 500 sets it.
            revitDemandFactor.IncludeAdditionalLoad = appDemandFactor.AdditionalLoad > 0;
            SetDemandFactorValues(revitDemandFactor, appDemandFactor);
        }

        /// <summary>
        /// Builds the complete value list and passes it to Revit in one SetValues call. It reads
        /// RuleType from the Revit element, so RuleType must be assigned before this runs.
        /// </summary>
        private static void SetDemandFactorValues(ElectricalDemandFactorDefinition revitDemandFactor, IDemandFactor appDemandFactor)
        {
            List<ElectricalDemandFactorValue> revitValues = new List<ElectricalDemandFactorValue>();

            foreach (IDemandFactorValue value in appDemandFactor.Values)
            {
                // For the two load-table rules the ranges are treated as watts and converted to
                // Revit internal units, with an infinite upper bound kept as infinity; for other
                // rules the range values pass through unchanged.
                ElectricalDemandFactorValue revitValue = (revitDemandFactor.RuleType == ElectricalDemandFactorRule.LoadTable
                                                          || revitDemandFactor.RuleType == ElectricalDemandFactorRule.LoadTablePerPortion)
                                                             ? new ElectricalDemandFactorValue(RevitVersionResolver.ConvertToInternalUnitsFromWatts(value.MinRange),
                                                                                               double.IsPositiveInfinity(value.MaxRange)
                                                                                                   ? double.PositiveInfinity
                                                                                                   : RevitVersionResolver.ConvertToInternalUnitsFromWatts(value.MaxRange),
                                                                                               value.Factor)
                                                             : new ElectricalDemandFactorValue(value.MinRange, value.MaxRange, value.Factor);

                revitValues.Add(revitValue);
            }

            revitDemandFactor.SetValues(revitValues);
        }

        #endregion
    }
}
