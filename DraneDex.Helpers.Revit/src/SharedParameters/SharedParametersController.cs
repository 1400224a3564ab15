/*
 * Adds shared parameters to a Revit project or family document, taking their definitions from an
 * embedded shared parameter file written to the temp folder. AddToDocument keeps the document and
 * a DefinitionFileController in static fields and points the application at that file. It merges
 * duplicate requests by GUID, widens the category bindings of parameters the document already has,
 * and adds the missing ones. Families get the parameters through the FamilyManager and are then
 * reordered; projects get instance or type bindings. A finally block restores the previous file,
 * clears the static fields and deletes the temp file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common;
using DraneDex.Resources.Common.Revit;
using DraneDex.ServicePrograms.Logger;
using RevitAPIVersions.Resolver;
using Enumerable = System.Linq.Enumerable;

namespace DraneDex.Helpers.Revit.SharedParameters
{
    public class SharedParametersController
    {
        /// <summary>
        /// Set at the start of AddToDocument and cleared by Destroy; most private helpers read the
        /// document from here instead of taking it as an argument.
        /// </summary>
        private static Document _document;
        private static DefinitionFileController _definitionFileController;
        private static readonly string SharedParametersPath = Path.Combine(Path.GetTempPath(), "SYTADOR_RU.txt");

        public static bool AddToDocument(Document document, List<SharedParameterDefinition> sharedParameters, bool warning = false)
        {
            // Captured first so the finally block can point the application back at it; if no file
            // was open, the filename is set back to null.
            var baseParamFile = document.Application.OpenSharedParameterFile();
            var added = true;
            try
            {
                _document = document;
                // The temp file is written and made the application's shared parameter file before
                // the DefinitionFileController is created.
                SetDefinitionFile(_document);
                _definitionFileController = new DefinitionFileController(_document);

                // After merging, each GUID appears once, which ReorderFamilyParameters needs
                // because it adds GUIDs as dictionary keys.
                sharedParameters = MergeDuplicates(sharedParameters);
                var documentSharedParameterGuids = GetSharedParameterGuids();
                // Requests are split by whether the document already has a shared parameter with
                // that GUID: existing ones only get their project categories checked, and missing
                // ones are added.
                var createdParameters = sharedParameters.Where(n => documentSharedParameterGuids.Contains(n.Guid)).ToList();
                var notCreatedParameters = sharedParameters.Where(n => !documentSharedParameterGuids.Contains(n.Guid)).ToList();
                CheckSharedParameterCategories(createdParameters);

                if (notCreatedParameters.IsEmpty())
                    return true;

                // If a transaction is already open or the document is read-only, no transaction is
                // started here. Otherwise the additions run in one transaction that is rolled back
                // if any step throws.
                if (document.IsModifiable || document.IsReadOnly)
                    added = AddToDocument(sharedParameters, notCreatedParameters);
                else
                {
                    using (var transaction = new Transaction(document, TransactionNames.ParametersAdd))
                    {
                        transaction.Start();
                        try
                        {
                            added = AddToDocument(sharedParameters, notCreatedParameters);
                            transaction.Commit();
                        }
                        catch
                        {
                            transaction.RollBack();
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs whether the method returned early, succeeded or threw. It restores the
                // shared parameter file only if it changed, then clears the static state and
                // deletes the temp file.
                if (_document.Application.SharedParametersFilename != baseParamFile?.Filename)
                    _document.Application.SharedParametersFilename = baseParamFile?.Filename;
                Destroy();
                if (File.Exists(SharedParametersPath))
                    File.Delete(SharedParametersPath);
            }

            return added;
        }

        private static void SetDefinitionFile(Document document)
        {
            if (File.Exists(SharedParametersPath))
                File.Delete(SharedParametersPath);
            File.WriteAllBytes(SharedParametersPath, Resources.SharedParameters.SYTADOR);
            document.Application.SharedParametersFilename = SharedParametersPath;
        }

        /// <summary>
        /// Folds requests that share a GUID into the first one seen, changing that object in place
        /// and adding the categories of later requests. A null category set counts as Generic
        /// Models only. Two requests for one GUID with Walls and Doors give one request with both.
        /// </summary>
        private static List<SharedParameterDefinition> MergeDuplicates(List<SharedParameterDefinition> sharedParameters)
        {
            var result = new Dictionary<Guid, SharedParameterDefinition>();
            foreach (var sharedParameter in sharedParameters)
            {
                var guid = sharedParameter.Guid;
                if (result.TryGetValue(guid, out var existParameter))
                {
                    if (existParameter.CategorySet == null)
                        existParameter.CategorySet = GetDefaultCategorySet();
                    foreach (Category category in sharedParameter.CategorySet ?? GetDefaultCategorySet())
                    {
                        if (!existParameter.CategorySet.Contains(category))
                            existParameter.CategorySet.Insert(category);
                    }
                }
                else
                    result.Add(guid, sharedParameter);
            }

            return result.Values.ToList();
        }

        private static CategorySet GetDefaultCategorySet()
        {
            var categorySet = _document.Application.Create.NewCategorySet();
            categorySet.Insert(_document.Settings.Categories.get_Item(BuiltInCategory.OST_GenericModel));
            return categorySet;
        }

        /// <summary>
        /// Without an open transaction, one is started, then committed only if some binding gained
        /// a category and rolled back otherwise.
        /// </summary>
        private static void CheckSharedParameterCategories(List<SharedParameterDefinition> createdParameters)
        {
            if (_document.IsModifiable || _document.IsReadOnly)
                CheckSharedParameterCategoriesTransaction(createdParameters);
            else
            {
                using (var transaction = new Transaction(_document, TransactionNames.ParametersSetCategories))
                {
                    transaction.Start();
                    try
                    {
                        if (CheckSharedParameterCategoriesTransaction(createdParameters))
                            transaction.Commit();
                        else
                            transaction.RollBack();
                    }
                    catch
                    {
                        transaction.RollBack();
                        throw;
                    }
                }
            }
        }

        private static bool CheckSharedParameterCategoriesTransaction(IEnumerable<SharedParameterDefinition> sharedParameters)
        {
            // Family documents are left unchanged and report no edit.
            if (_document.IsFamilyDocument)
                return false;

            var parameterBindings = GetProjectParameterBindings();
            var sharedParameterElements = GetProjectSharedParameters();
            var internalDefinitions = Enumerable.ToList(Enumerable.OfType<InternalDefinition>(parameterBindings.Keys));

            var editedOfNecessary = false;
            foreach (var sharedParameterDefinition in sharedParameters)
            {
                var guid = sharedParameterDefinition.Guid;
                // Each GUID is matched to its SharedParameterElement, then that element's
                // definition to a bound InternalDefinition through RevitVersionResolver; requests
                // with no matching bound definition are skipped.
                var sharedParameterElement = sharedParameterElements.FirstOrDefault(n => n.GuidValue == guid);
                var internalDefinition = sharedParameterElement?.GetDefinition();
                var definition = internalDefinitions.FirstOrDefault(n => RevitVersionResolver.EqualsInternalDefinitions(n, internalDefinition));
                if (definition == null)
                    continue;
                // Once any parameter gains a category, the result stays true, and the caller uses
                // it to choose between commit and rollback.
                if (parameterBindings.TryGetValue(definition, out var bind))
                    editedOfNecessary |=  CheckCategorySetInProject(sharedParameterDefinition, internalDefinition, bind);
            }

            return editedOfNecessary;
        }

        /// <summary>
        /// Keeps the first binding when a definition key repeats; a binding that is not an
        /// ElementBinding is stored as null.
        /// </summary>
        private static Dictionary<Definition, ElementBinding> GetProjectParameterBindings()
        {
            var result = new Dictionary<Definition, ElementBinding>();
            var bindings = _document.ParameterBindings;
            var iterator = bindings.ForwardIterator();
            iterator.Reset();
            while (iterator.MoveNext())
            {
                if (!result.ContainsKey(iterator.Key))
                    result.Add(iterator.Key, iterator.Current as ElementBinding);
            }
            return result;
        }

        private static List<SharedParameterElement> GetProjectSharedParameters()
        {
            return new FilteredElementCollector(_document)
                .OfClass(typeof(SharedParameterElement)).OfType<SharedParameterElement>().ToList();
        }

        /// <summary>
        /// Adds every requested category the binding lacks, and re-inserts the binding only if
        /// something was added. Request Walls and Doors with binding Walls adds Doors and returns
        /// true. Any exception is logged with the GUID and definition name and reported as no
        /// change.
        /// </summary>
        private static bool CheckCategorySetInProject(SharedParameterDefinition sharedParameterDefinition, Definition definition, ElementBinding binding)
        {
            try
            {
                var isNotContainsAnyCategory = false;
                sharedParameterDefinition.CategorySet.OfType<Category>().ToList().ForEach(n =>
                {
                    if (binding.Categories.Contains(n))
                        return;
                    binding.Categories.Insert(n);
                    isNotContainsAnyCategory = true;
                });
                if (isNotContainsAnyCategory)
                    _document.ParameterBindings.ReInsert(definition, binding);

                return isNotContainsAnyCategory;
            }
            catch (Exception ex)
            {
                Logger.Warn("sharedParameterDefinition : [" + sharedParameterDefinition.Guid + "]" + "\n\t" + "definition : " + definition.Name);
                Logger.Warn(ex);
                return false;
            }
        }

        private static bool AddToDocument(IReadOnlyList<SharedParameterDefinition> sharedParameters, IEnumerable<SharedParameterDefinition> notCreatedParameters)
        {
            var added = true;
            if (_document.IsFamilyDocument)
            {
                // The non-short-circuit & tries every missing parameter even after a false result.
                // The reorder then uses the full merged list, not only the newly added parameters.
                added = notCreatedParameters.Aggregate(true, (current, n) => current & AddToFamily(n));
                ReorderFamilyParameters(sharedParameters);
            }
            else
            {
                added = notCreatedParameters.Aggregate(true, (current, n) => current & AddToProject(n));
            }

            return added;
        }

        /// <summary>
        /// Looks up the group and parameter name by GUID in the temp definition file. An empty GUID
        /// throws and an already present GUID returns true. When both flags are null,
        /// GetValueOrDefault makes the parameter a type parameter.
        /// </summary>
        private static bool AddToFamily(SharedParameterDefinition sharedParameterDefinition, bool? isInstance = null)
        {
            var familyParameters = _document.FamilyManager.Parameters.OfType<FamilyParameter>().ToList();
            var createdGuids = familyParameters.Where(n => n.IsShared).Select(n => n.GUID);
            var createdNames = familyParameters.Select(n => n.Definition.Name);

            var guid = sharedParameterDefinition.Guid;
            if (guid == Guid.Empty)
                throw new ArgumentException("Guid is not valid.");
            if (createdGuids.Contains(guid))
                return true;

            var groupName = _definitionFileController.GetGroupNameFromFile(guid);
            var parameterName = _definitionFileController.GetParameterNameFromFile(guid);
            var definitionGroup = _definitionFileController.DefinitionFile.Groups.get_Item(groupName);

            var definitionFromFile = (ExternalDefinition)definitionGroup.Definitions.get_Item(parameterName);
            isInstance = isInstance ?? sharedParameterDefinition.IsInstance;

            // A parameter with the same name is replaced instead of added. A shared one is first
            // replaced by a family parameter named C4B5326E, found again by that name, and then
            // replaced by the file definition; a non-shared one is replaced directly.
            if (createdNames.Contains(parameterName))
            {
                var parameter = familyParameters.Find(n => n.Definition.Name == parameterName);
                if (parameter.IsShared)
                {
                    _document.FamilyManager.ReplaceParameter(parameter, "C4B5326E",
                        sharedParameterDefinition.BuiltInParameterGroup, isInstance.GetValueOrDefault());
                    parameter = _document.FamilyManager.Parameters.OfType<FamilyParameter>()
                        .FirstOrDefault(n => n.Definition.Name == "C4B5326E");
                    _document.FamilyManager.ReplaceParameter(parameter, definitionFromFile,
                        sharedParameterDefinition.BuiltInParameterGroup, isInstance.GetValueOrDefault());
                }
                else
                {
                    _document.FamilyManager.ReplaceParameter(
                        parameter, definitionFromFile, sharedParameterDefinition.BuiltInParameterGroup, isInstance.GetValueOrDefault());
                }
            }
            else
                _document.FamilyManager.AddParameter(definitionFromFile, sharedParameterDefinition.BuiltInParameterGroup, isInstance.GetValueOrDefault());
            return true;
        }

        /// <summary>
        /// A null category set becomes Generic Models. An existing binding for the definition gains
        /// any missing categories; otherwise a new instance or type binding is inserted under the
        /// requested parameter group.
        /// </summary>
        private static bool AddToProject(SharedParameterDefinition sharedParameterDefinition, bool? isInstance = null)
        {
            if (sharedParameterDefinition.CategorySet == null)
                sharedParameterDefinition.CategorySet = GetDefaultCategorySet();

            var guid = sharedParameterDefinition.Guid;
            if (guid == Guid.Empty)
                throw new ArgumentException("Guid is not valid.");

            var groupName = _definitionFileController.GetGroupNameFromFile(guid);
            var parameterName = _definitionFileController.GetParameterNameFromFile(guid);
            var definitionGroup = _definitionFileController.DefinitionFile.Groups.get_Item(groupName);
            var definition = definitionGroup.Definitions.get_Item(parameterName);

            isInstance = isInstance ?? sharedParameterDefinition.IsInstance;
            var categorySetMixed = sharedParameterDefinition.CategorySet;
            var parameterBinding = _document.ParameterBindings;

            if (parameterBinding.Contains(definition))
            {
                var binding = parameterBinding.get_Item(definition) as ElementBinding;
                categorySetMixed.OfType<Category>().ToList().ForEach(category =>
                {
                    if (!binding.Categories.Contains(category))
                        binding.Categories.Insert(category);
                });
            }
            else
            {
                var binding = isInstance.GetValueOrDefault()
                    ? (ElementBinding)_document.Application.Create.NewInstanceBinding(categorySetMixed)
                    : _document.Application.Create.NewTypeBinding(categorySetMixed);

                parameterBinding.Insert(definition, binding, sharedParameterDefinition.BuiltInParameterGroup);
            }

            return true;
        }


        private static List<Guid> GetSharedParameterGuids()
        {
            return _document.IsFamilyDocument
                ? GetFamilySharedParameterGuids()
                : GetProjectSharedParameterGuids();
        }

        private static List<Guid> GetFamilySharedParameterGuids()
        {
            return _document.FamilyManager.GetParameters().Where(n => n.IsShared).Select(n => n.GUID).ToList();
        }

        private static List<Guid> GetProjectSharedParameterGuids()
        {
            return GetProjectSharedParameters().Select(n => n.GuidValue).ToList();
        }

        /// <summary>
        /// Moves the requested shared parameters to the front of the family list in request order
        /// and regroups each one. Take requests A, B, C, with the dictionaries enumerated in the
        /// order their keys were added: they are added as C, B, A, and inserting each one at index
        /// 0 leaves A, B, C ahead of the rest. Requests with no family parameter stay null and are
        /// skipped.
        /// </summary>
        private static void ReorderFamilyParameters(IReadOnlyList<SharedParameterDefinition> sharedParametersOrdered)
        {
            var definitions = new Dictionary<Guid, SharedParameterDefinition>();
            var orderedParameters = new Dictionary<Guid, FamilyParameter>();
            for (var i = sharedParametersOrdered.Count - 1; i > -1; i--)
            {
                var definition = sharedParametersOrdered[i];
                definitions.Add(definition.Guid, definition);
                orderedParameters.Add(definition.Guid, null);
            }

            var parameters = _document.FamilyManager.Parameters.OfType<FamilyParameter>().ToList();
            // The index advances only when nothing was removed, so the item that slides into this
            // slot is still checked.
            for (var index = 0; index < parameters.Count;)
            {
                var familyParameter = parameters[index];
                if (familyParameter.IsShared && orderedParameters.ContainsKey(familyParameter.GUID))
                {
                    parameters.RemoveAt(index);
                    orderedParameters[familyParameter.GUID] = familyParameter;
                    var parameterGroup = definitions[familyParameter.GUID].BuiltInParameterGroup;
                    FamilyParameterHelper.RegroupParameter(familyParameter, parameterGroup, _document);
                }
                else
                    index++;
            }
            foreach (var parameter in orderedParameters.Values)
            {
                if (parameter != null)
                    parameters.Insert(0, parameter);
            }
            _document.FamilyManager.ReorderParameters(parameters);
        }
        
        /// <summary>
        /// Uses the given document rather than the static field, returning InvalidElementId when no
        /// element has the GUID.
        /// </summary>
        public static ElementId GetSharedParameterId(Document document, Guid guid)
        {
            return new FilteredElementCollector(document)
                .OfClass(typeof(SharedParameterElement)).OfType<SharedParameterElement>()
                .FirstOrDefault(n => n.GuidValue == guid)?.Id ?? ElementId.InvalidElementId;
        }

        /// <summary>
        /// Drops the static references so nothing holds the document or controller after
        /// AddToDocument ends.
        /// </summary>
        private static void Destroy()
        {
            _document = null;
            _definitionFileController = null;
        }
    }
}
