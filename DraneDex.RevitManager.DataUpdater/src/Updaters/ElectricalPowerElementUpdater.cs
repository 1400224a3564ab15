/*
 * Pushes a changed property of a power electrical element into Revit, either writing it straight
 * to a connector parameter or queuing family-level changes for a later batch. Update resolves the
 * Revit element and the built-in parameter for the property. Unmapped parameters go to
 * ElementUpdater; the others are traced through the element's primary electrical connector to a
 * connector parameter and an association type. Instance associations are written at once through
 * ParameterUpdater, and the rest are collected in static fields that every call shares. A caller
 * can check AnyModifyParameters and then call ModifyParameters, which asks the user to confirm,
 * edits and reloads the affected families, and clears the queue.
 */
#define DEBUG

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Comparers;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.MessageManager;
using RevitAPIVersions.Resolver;
using RevitAPIVersions.Resolver.Parameters;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.UserInterface;

namespace DraneDex.RevitManager.DataUpdater.Updaters
{
    /// <summary>
    /// Holds only static members and static state, so queued changes from every Update call build
    /// up until ModifyParameters or ClearModifyParameters empties them.
    /// </summary>
    public class ElectricalPowerElementUpdater
    {
        #region Fields

        /// <summary>
        /// Maps a connector built-in parameter id to the family parameter name created for it;
        /// AddParametersToFamily only adds parameters whose id is a key here.
        /// </summary>
        private static readonly IDictionary<BuiltInParameter, string> ConnectorParameterName
            = new Dictionary<BuiltInParameter, string>
            {
                [(BuiltInParameter)(-1140014)] = InternalParameters.ParameterNames.LoadClassification
            };

        /// <summary>
        /// Each element, instance, connector parameter and property name passed to
        /// AddModifyParameters; created on first use and emptied by ClearModifyParameters.
        /// </summary>
        private static IList<(IElectricalElement electricalElement,
            FamilyInstance familyInstance, Parameter parameter, string propertyName)> _associatedElements;

        /// <summary>
        /// Queue of (family, connector parameter) pairs per association type, with no duplicate
        /// pairs; ModifyParameters walks its keys and then clears it.
        /// </summary>
        private static IDictionary<AssociatedType, List<(Family, Parameter)>> _modifyParameters;

        #endregion

        #region Methods

        public static void Update(IElectricalElement powerElement, string propertyName)
        {
            #region Current element

            var id = powerElement.Id;
            var revitElement = DocumentController.Document.GetElement(new ElementId(id));
            var parameter = ParametersOfPropertyNames.GetBuiltInParameterByPropertyName(propertyName);

            // If the id no longer resolves to an element, nothing is written or queued.
            if (revitElement == null) return;

            #endregion

            // Properties with no built-in parameter, and the one excluded id, are handled as
            // ordinary element properties instead of going through the connector.
            if ((parameter == BuiltInParameter.INVALID) ||
                (parameter == (BuiltInParameter)(-1140156)))
            {
                ElementUpdater.Update(powerElement, propertyName);
            }
            else
            {
                #region Current element connector

                var connector =
                    ConnectorHelper
                        .GetConnectorElectricalPrimary(revitElement);
                // The cast assumes the power element is a family instance; any other element type
                // throws InvalidCastException here.
                var familyInstance =
                    (FamilyInstance)revitElement;
                var family =
                    familyInstance.Symbol.Family;
                var familyId =
                    family.Id;
                var familyDocument =
                    FamilyDocuments.GetFamilyDocument(familyId);
                var connectorElement =
                    ConnectorHelper.GetConnectorElement(connector, familyDocument);
                // Besides the connector parameter, the helper reports through associatedType how
                // that parameter is tied to the family, and that decides below whether it can be
                // written now.
                var connectorParameter =
                    ConnectorHelper.GetConnectorElementParameter(connectorElement, familyInstance,
                            parameter, out var associatedType);

                #endregion

                switch (associatedType)
                {
                    case AssociatedType.Instance:
                        // An instance-associated parameter is written immediately; false means a
                        // double value is converted to internal units before it is set.
                        new ParameterUpdater(powerElement,
                            revitElement).SetParameter(connectorParameter, propertyName, false);
                        break;
                    default:
                        // Other association types need the family itself to be edited, so the
                        // request is only queued for the batch that ModifyParameters runs.
                        AddModifyParameters(associatedType,
                            powerElement, familyInstance, connectorParameter, propertyName);
                        break;
                }
            }
        }

        private static void AddModifyParameters(AssociatedType associatedType,
            IElectricalElement electricalElement, FamilyInstance familyInstance,
            Parameter parameter, string propertyName)
        {
            #region Add associate elements

            _associatedElements ??= new List<(IElectricalElement, FamilyInstance, Parameter, string)>();

            _associatedElements.Add((electricalElement, familyInstance, parameter, propertyName));

            #endregion

            #region Add modify parameters

            var family = familyInstance.Symbol.Family;

            _modifyParameters ??= new Dictionary<AssociatedType, List<(Family, Parameter)>>();

            // A pair already queued for this type is not added twice; a new type starts its own
            // list with this pair.
            if (_modifyParameters.ContainsKey(associatedType))
            {
                AddNewFamilyInstanceParameter(associatedType, family, parameter);
            }
            else
            {
                _modifyParameters.Add(associatedType, new List<(Family, Parameter)>
                {
                    (family, parameter)
                });
            }

            #endregion
        }

        private static void AddNewFamilyInstanceParameter(AssociatedType associatedType,
            Family family, Parameter parameter)
        {
            // A pair matches only when both the family id and the parameter id are equal; for
            // example, with (family 10, parameter 5) queued, (10, 5) is skipped and (10, 6) is
            // appended.
            var modifyParameters = _modifyParameters[associatedType];
            var existParameter = false;

            foreach (var (parameterFamily, modifyParameter)
                     in modifyParameters)
            {
                if ((parameterFamily.Id != family.Id) ||
                    (modifyParameter.Id != parameter.Id))
                    continue;

                existParameter = true;
                break;
            }

            if (!existParameter)
                modifyParameters.Add((family, parameter));
        }

        /// <summary>
        /// True when at least one association type key is present, whether or not its list still
        /// holds pairs; false before anything is queued and after ClearModifyParameters.
        /// </summary>
        public static bool AnyModifyParameters
            => _modifyParameters?.Any() ?? false;

        public static void ModifyParameters()
        {
            if (_modifyParameters == null)
                return;

            // Each handler reads, and may empty, its own list but never adds or removes keys, so
            // enumerating Keys stays valid.
            foreach (var associatedType
                     in _modifyParameters.Keys)
            {
                switch (associatedType)
                {
                    case AssociatedType.Self:
                        ModifyParametersSelf();
                        break;
                    case AssociatedType.InstanceToType:
                        ModifyParametersType();
                        break;
                    case AssociatedType.TypeFormula:
                        ModifyParametersTypeFormula();
                        break;
                    case AssociatedType.InstanceFormula:
                        ModifyParametersInstanceFormula();
                        break;
                }
            }

            // The queue is emptied whatever the user answered, so declined changes are not asked
            // about again in the next batch.
            ClearModifyParameters();
        }

        private static void ModifyParametersSelf()
        {
            var modifyParametersSelf =
                _modifyParameters[AssociatedType.Self];
            // The question lists each queued pair on its own tab-indented line as "family name:
            // parameter name", between the two text parts.
            var result =
                MessageTemplates.ShowQuestion(DialogTitles.Information,
                    DialogTexts.QuestionConnectorParametersCreateAndAssociate1 + "\n\n\t" +
                    string.Join("\n\t", modifyParametersSelf.Select(n =>
                        n.Item1.Name + ": " + n.Item2.Definition.Name)) + "\n\n" +
                    DialogTexts.QuestionConnectorParametersCreateAndAssociate2);

            // Only Yes edits families; any other answer empties the Self list.
            if (result == MessageBoxResult.Yes)
                AddParametersToFamilies(modifyParametersSelf);
            else
                _modifyParameters[AssociatedType.Self]?.Clear();
        }

        private static void AddParametersToFamilies(IList<(Family, Parameter)> modifyParametersSelf)
        {
            // All pairs are taken to come from one project document, read from the first pair's
            // family; an empty list yields a default tuple with a null family, and the method
            // returns.
            var definerDocument =
                modifyParametersSelf.FirstOrDefault().Item1?.Document;

            if (definerDocument == null)
                return;

            var familiesParameters =
                GetFamiliesParameters(modifyParametersSelf);

            foreach (var (family, parameters) in familiesParameters)
            {
                // EditFamily opens a separate family document; changes made there reach the
                // project only through LoadFamily below.
                var familyDocument =
                    definerDocument.EditFamily(family);

                try
                {
                    using (var transaction = new Transaction(familyDocument,
                               TransactionNames.EditFamily))
                    {
                        transaction.Start();
                        AddParametersToFamily(familyDocument, parameters);
                        transaction.Commit();
                    }

                    // The committed family is loaded back into the project document, so the
                    // project's instances pick up the change.
                    familyDocument.LoadFamily(definerDocument, new FamilyLoadOptions());
                }
                finally
                {
                    // Close(false) discards the family document without saving; because it sits in
                    // finally, it runs even when the edit or the load throws, so no family
                    // document stays open.
                    familyDocument.Close(false);
                }
            }
        }

        private static void AddParametersToFamily(Document familyDocument,
            IEnumerable<Parameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                // A parameter whose definition has no built-in id falls back to INVALID, which is
                // not a key, so it is skipped.
                var parameterId =
                    ((InternalDefinition)parameter.Definition)
                    ?.BuiltInParameter ?? BuiltInParameter.INVALID;

                if (!ConnectorParameterName.ContainsKey(parameterId))
                    continue;

                var connectorParameterName =
                    ConnectorParameterName[parameterId];
                var familyParameter =
                    familyDocument.FamilyManager.get_Parameter(connectorParameterName);

                // If a family parameter with that name already exists, the new name gets a number
                // suffix, LastInt() of the name plus one; if LastInt() returns 0, " 1" is
                // appended.
                if (familyParameter != null)
                    connectorParameterName =
                        $"{connectorParameterName} {connectorParameterName.LastInt() + 1}";

                // The new family parameter is placed in the electrical loads group and uses the
                // load classification type.
                familyParameter =
                    RevitVersionResolver.AddFamilyParameter(familyDocument.FamilyManager,
                        connectorParameterName,
                        BuiltInParameterGroupProxy.PG_ELECTRICAL_LOADS,
                        ParameterTypeProxy.LoadClassification, true);

                // For this id, the parameter gets a default value: the first load classification
                // element found in the family document.
                if (parameterId == (BuiltInParameter)(-1140014))
                {
                    // FirstElement returns null when the family has no load classifications, and
                    // the default is then left unset.
                    var categoryElements = new FilteredElementCollector(familyDocument)
                        .OfCategory(BuiltInCategory.OST_ElectricalLoadClassifications)
                        .FirstElement();

                    if (categoryElements != null)
                        familyDocument.FamilyManager.Set(familyParameter, categoryElements.Id);
                }

                // The connector's element parameter is linked to the new family parameter only
                // when the family manager allows it; otherwise the parameter is created but left
                // unlinked.
                if (familyDocument.FamilyManager.CanElementParameterBeAssociated(parameter))
                    familyDocument.FamilyManager.AssociateElementParameterToFamilyParameter(parameter,
                        familyParameter);
            }
        }

        private static void ModifyParametersType()
        {
            var modifyParametersType =
                _modifyParameters[AssociatedType.InstanceToType];
            // Same question layout as the Self case, with one "family name: parameter name" line
            // per queued pair.
            var result =
                MessageTemplates.ShowQuestion(DialogTitles.Information,
                    DialogTexts.QuestionConnectorParametersTypeToInstance1 + "\n\n\t" +
                    string.Join("\n\t", modifyParametersType.Select(n =>
                        n.Item1.Name + ": " + n.Item2.Definition.Name)) + "\n\n" +
                    DialogTexts.QuestionConnectorParametersTypeToInstance2);

            // Only Yes changes families; any other answer empties the InstanceToType list.
            if (result == MessageBoxResult.Yes)
                SetParametersAsInstance(modifyParametersType);
            else
                _modifyParameters[AssociatedType.InstanceToType]?.Clear();
        }

        private static void SetParametersAsInstance(IList<(Family, Parameter)> modifyParametersType)
        {
            // Same single-document assumption and empty-list exit as AddParametersToFamilies.
            var definerDocument =
                modifyParametersType.FirstOrDefault().Item1?.Document;

            if (definerDocument == null)
                return;

            var familiesParameters =
                GetFamiliesParameters(modifyParametersType);

            // Each family is opened, changed in one transaction, loaded back and closed unsaved,
            // as in AddParametersToFamilies.
            foreach (var (family, parameters) in familiesParameters)
            {
                var familyDocument =
                    definerDocument.EditFamily(family);

                try
                {
                    using (var transaction = new Transaction(familyDocument,
                               TransactionNames.EditFamily))
                    {
                        transaction.Start();
                        SetParametersAsInstance(familyDocument, parameters);
                        transaction.Commit();
                    }

                    familyDocument.LoadFamily(definerDocument, new FamilyLoadOptions());
                }
                finally
                {
                    familyDocument.Close(false);
                }
            }
        }

        private static void SetParametersAsInstance(Document familyDocument,
            IEnumerable<Parameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                // The family parameter is looked up by the connector parameter's definition name,
                // so MakeInstance acts on the family parameter that carries exactly that name.
                var familyParameter =
                    familyDocument.FamilyManager.get_Parameter(parameter.Definition.Name);

                familyDocument.FamilyManager.MakeInstance(familyParameter);
            }
        }

        private static void ModifyParametersTypeFormula()
        {
        }

        private static void ModifyParametersInstanceFormula()
        {
        }

        /// <summary>
        /// Groups queued parameters by family. Distinct uses ElementComparer to merge equal
        /// families. The per-family Where compares by element id, and the results are lazy until
        /// they are enumerated.
        /// </summary>
        private static Dictionary<Family, IEnumerable<Parameter>> GetFamiliesParameters(
            IList<(Family, Parameter)> modifyParametersSelf)
        {
            var families =
                modifyParametersSelf
                    .Select(n => n.Item1)
                    .Distinct(new ElementComparer())
                    .OfType<Family>();
            // The values stay lazy over the list passed in; they are enumerated inside the family
            // loop, before ClearModifyParameters empties that list.
            var familiesParameters =
                families.ToDictionary(n => n,
                    n => modifyParametersSelf
                        .Where(p => p.Item1.Id == n.Id)
                        .Select(p => p.Item2));

            return familiesParameters;
        }

        /// <summary>
        /// Clears both queues in place, so the same collections are reused by the next Update
        /// instead of being recreated.
        /// </summary>
        public static void ClearModifyParameters()
        {
            _associatedElements?.Clear();
            _modifyParameters?.Clear();
        }

        #endregion
    }
}
