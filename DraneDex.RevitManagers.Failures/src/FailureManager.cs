/*
 * Collects the ids of affected elements for each failure kind in two shared dictionaries, then
 * posts one failure message per kind to a document and logs it. RegisterFailureDefinitions must
 * run before the custom definition is posted. The AddFailure overloads gather ids either by the
 * enum, which maps to a fixed definition id, or directly by definition id. ShowFailures works
 * through both maps, posting each kind in its own transaction, and then clears them so each id is
 * shown only once. All state lives in one instance that is created on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Helpers.Common;
using DraneDex.Resources.Common.Revit;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.RevitManagers.Failures
{
    using Autodesk.Revit.DB;
    using BuiltInFailuresElements = Dictionary<BuiltInFailure, HashSet<Autodesk.Revit.DB.ElementId>>;
    using FailureDefinitionsIdsElements = Dictionary<Autodesk.Revit.DB.FailureDefinitionId, HashSet<Autodesk.Revit.DB.ElementId>>;

    public enum BuiltInFailure
    {
        TracePathNotFound
    }

    public class FailureManager
    {
        private BuiltInFailuresElements _builtInFailuresElements;
        private FailureDefinitionsIdsElements _failureDefinitionIdsElements;
        private static FailureManager _instance;

        FailureManager() { }

        private static FailureManager Instance => _instance ?? (_instance = new FailureManager());

        /// <summary>
        /// Both maps are created on first access through these properties, so a call to Reset
        /// before any failure is added just creates empty maps.
        /// </summary>
        static BuiltInFailuresElements BuiltInFailuresElements =>
            Instance._builtInFailuresElements ?? (Instance._builtInFailuresElements = new BuiltInFailuresElements());

        static FailureDefinitionsIdsElements FailureDefinitionsIdsElements =>
            Instance._failureDefinitionIdsElements ??
            (Instance._failureDefinitionIdsElements = new FailureDefinitionsIdsElements());

        /// <summary>
        /// Maps each enum value to its fixed definition id. ShowFailures skips any enum value that
        /// has no entry here.
        /// </summary>
        static readonly Dictionary<BuiltInFailure, FailureDefinitionId> FailureDefinitionIds =
            new Dictionary<BuiltInFailure, FailureDefinitionId>
            {
                [BuiltInFailure.TracePathNotFound] =
                    new FailureDefinitionId(new Guid("{B659188A-B90E-4310-8D41-F05980D2BD3A}")),
            };

        public static void RegisterFailureDefinitions()
        {
            // Declares the id as a warning with its message text. ShowFailures later builds
            // messages from this id, so this must run before they are posted.
            FailureDefinition.CreateFailureDefinition(FailureDefinitionIds[BuiltInFailure.TracePathNotFound],
                FailureSeverity.Warning, FailureMessages.TracePathNotFound);
        }

        public static void AddFailure(BuiltInFailure builtInFailure, int id)
        {
            // The int is turned into an ElementId. File-load and file-not-found exceptions are
            // swallowed silently and all others are logged, so this overload never throws to its
            // caller.
            try
            {
                AddFailure(builtInFailure, new ElementId(id));
            }
            catch (System.IO.FileLoadException)
            {
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        public static void AddFailure(BuiltInFailure builtInFailure, ElementId elementId)
        {
            // The sets drop duplicates: adding id 7 twice for the same failure keeps one entry.
            if (BuiltInFailuresElements.TryGetValue(builtInFailure, out var elements))
                elements.Add(elementId);
            else
                BuiltInFailuresElements.Add(builtInFailure, new HashSet<ElementId> {elementId});
        }

        public static void AddFailure(FailureDefinitionId failureDefinitionId, int id)
        {
            try
            {
                AddFailure(failureDefinitionId, new ElementId(id));
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        public static void AddFailure(FailureDefinitionId failureDefinitionId, ElementId elementId)
        {
            if (FailureDefinitionsIdsElements.TryGetValue(failureDefinitionId, out var elements))
                elements.Add(elementId);
            else
                FailureDefinitionsIdsElements.Add(failureDefinitionId, new HashSet<ElementId> {elementId});
        }

        public static void ShowFailures(Document document)
        {
            foreach (var item in BuiltInFailuresElements)
            {
                // An enum key with no mapped id is dropped without a message, but Reset still
                // clears it.
                if (!FailureDefinitionIds.TryGetValue(item.Key, out var failureObject)) continue;
                var elements = item.Value;
                ShowFailures(document, failureObject, elements);
            }

            foreach (var item in FailureDefinitionsIdsElements)
            {
                var failureDefinitionId = item.Key;
                var elements = item.Value;
                ShowFailures(document, failureDefinitionId, elements);
            }

            // Reset runs only after every post has returned. If a post throws, the collected ids
            // stay in the maps and are shown again on the next call.
            Reset();
        }

        private static void ShowFailures(Document document, FailureDefinitionId failureDefinitionId,
            HashSet<ElementId> elementIds)
        {
            var failureMessage = new FailureMessage(failureDefinitionId);
            failureMessage.SetFailingElements(elementIds);
            // There is one transaction per failure kind. Logging happens before Start, so a failed
            // start or commit still leaves a log entry.
            using (var t = new Transaction(document, TransactionNames.FailureMessage))

            {
                LogFailures(document, failureMessage);
                t.Start();
                document.PostFailure(failureMessage);
                t.Commit();
            }
        }

        private static void LogFailures(Document document, FailureMessage failureMessage)
        {
            // Severity comes from the registered definition, so TracePathNotFound is logged as a
            // warning. Any severity not listed throws before the transaction starts.
            switch (failureMessage.GetSeverity())
            {
                case FailureSeverity.DocumentCorruption:
                case FailureSeverity.Error:
                    Logger.Error(GetLogMessageText(document, failureMessage));
                    break;
                case FailureSeverity.Warning:
                    Logger.Warn(GetLogMessageText(document, failureMessage));
                    break;
                case FailureSeverity.None:
                    Logger.Info(GetLogMessageText(document, failureMessage));
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static string GetLogMessageText(Document document, FailureMessage failureMessage)
        {
            // Each failing id becomes "[id] name", with a blank name when GetElement returns null.
            // The pieces are passed to EnumerableToString with a newline-tab separator after the
            // description and a colon.
            return failureMessage.GetDescriptionText() + ": " +
                   failureMessage
                       .GetFailingElements()
                       .Select(n => $"[{n}] {document.GetElement(n)?.Name}")
                       .EnumerableToString("\n\t");
        }

        /// <summary>
        /// Clears only the collected ids; registered definitions are kept. Calling this directly
        /// discards pending failures without posting them.
        /// </summary>
        public static void Reset()
        {
            BuiltInFailuresElements.Clear();
            FailureDefinitionsIdsElements.Clear();
        }
    }
}
