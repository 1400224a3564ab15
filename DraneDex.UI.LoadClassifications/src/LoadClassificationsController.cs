/*
 * Creates, copies, renames and deletes demand factors and load classifications held in observable
 * collections, and records each change with ElementChangesController. New names come from a modal
 * edit dialog that is seeded with a suggested name and the existing names. New ids are taken below
 * the lowest id recorded as created. Deletion is refused, with a message naming the users, while
 * other elements still depend on the element. Copy, Create, Rename and both delete methods log
 * exceptions and return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.Helpers.Controls.EditString;

namespace DraneDex.UI.LoadClassifications
{
    public static partial class LoadClassificationsController
    {
        /// <summary>
        /// Every item of elements must implement IElement, and the copy must be castable to T;
        /// otherwise the cast throws and the method logs and returns false.
        /// </summary>
        public static bool Copy<T>(IList<T> elements, IElement element)
        {
            try
            {
                List<string> elementNames = elements.Select(n => ((IElement)n).Name).ToList();
                string newNameTemplate = GetNewNameTemplate(elementNames, element.Name);
                string newName = GetInputName(elementNames, newNameTemplate);

                // An empty name means the dialog was cancelled or the name is already taken, so
                // nothing is copied.
                if (string.IsNullOrEmpty(newName))
                    return false;

                IElement newElement = GetCopyElement(element, newName);
                if (newElement == null)
                    return false;

                // The element is added before its id is recorded; recording it is what moves the
                // next generated id further down, so without it the next new element would get the
                // same id.
                elements.Add((T)newElement);
                ElementChangesController.AddCreatedElement(newElement.Id, typeof(T));

                return true;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return false;
            }
        }

        /// <summary>
        /// Ids for new elements are one below the lowest id recorded as created so far, and -1 if
        /// none are recorded yet.
        /// </summary>
        private static IElement GetCopyElement(IElement element, string newName)
        {
            int id = GetIdLastCreatedElement() - 1;

            IElement newElement = null;
            // Any other element type leaves newElement null, which Copy treats as failure.
            switch (element)
            {
                case IDemandFactor demandFactorSource:
                    newElement = CopyDemandFactor(newName, id, demandFactorSource);
                    break;
                case ILoadClassification sytaDorLoadClassificationSource:
                    newElement = CopyLoadClassification(newName, id, sytaDorLoadClassificationSource);
                    break;
            }

            return newElement;
        }

        private static IElement CopyDemandFactor(string newName, int id, IDemandFactor demandFactorSource)
        {
            var newElement = (IDemandFactor)demandFactorSource.Clone(id);
            newElement.Name = newName;
            return newElement;
        }

        private static IElement CopyLoadClassification(string newName, int id, ILoadClassification sytaDorLoadClassificationSource)
        {
            var newElement = (ILoadClassification)sytaDorLoadClassificationSource.Clone(id);
            newElement.Name = newName;
            return newElement;
        }

        /// <summary>
        /// type, not T, selects which element is built; demandFactors is only passed on when a load
        /// classification is created.
        /// </summary>
        public static bool Create<T>(Type type, ObservableCollection<T> elements, ObservableCollection<IDemandFactor> demandFactors = null)
        {
            try
            {
                List<string> elementNames = elements.Select(n => ((IElement)n).Name).ToList();
                string newNameTemplate = GetNewNameDefaut(elementNames);
                string newName = GetInputName(elementNames, newNameTemplate);

                if (string.IsNullOrEmpty(newName))
                    return false;

                IElement newElement = GetNewElement(type, newName, demandFactors);
                if (newElement == null)
                    return false;

                elements.Add((T)newElement);
                ElementChangesController.AddCreatedElement(newElement.Id, typeof(T));

                return true;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return false;
            }
        }

        private static IElement GetNewElement(Type type, string newName, ObservableCollection<IDemandFactor> demandFactors)
        {
            // With no created elements recorded this is 0, and the demand-factor branch
            // pre-decrements it to -1; once -1 and -2 are recorded it gives -3.
            int id = GetIdLastCreatedElement();

            IElement newElement = null;

            // For load classifications id is passed by reference without being decremented first,
            // and NewLoadClassification works from it; a type matching neither branch returns
            // null.
            if (type == typeof(IDemandFactor))
                newElement = ElectricalElementCreator.CreateElectricalDemandFactor(--id, newName, 0, null);
            else if (type == typeof(ILoadClassification))
                newElement = NewLoadClassification(ref id, newName, demandFactors);

            return newElement;
        }

        /// <summary>
        /// Uses the default name as is if it is free; otherwise it appends the largest numeric
        /// suffix plus one. With D and D3 taken, D gives an empty suffix that fails to parse, 3
        /// survives and the result is D4; with only D taken the result is D1.
        /// </summary>
        private static string GetNewNameDefaut(ICollection<string> names)
        {
            string templateName = Dictionary.Default;
            if (!names.Contains(templateName))
                return templateName;

            // TryParse drops suffixes that are not whole numbers or do not fit an int, so
            // int.Parse below cannot fail; a suffix such as -2 still parses, so with D and D-2
            // taken the result is D-1.
            List<int> ints = names.Where(n => n.StartsWith(templateName))
                .Select(n => n.Substring(templateName.Length))
                .Where(n => int.TryParse(n, out int _))
                .Select(int.Parse)
                .ToList();

            return ints.Any() ? $"{templateName}{ints.Max() + 1}" : $"{templateName}{1}";
        }

        /// <summary>
        /// The search matches names starting with the name without its trailing number, and cuts
        /// them at the length of that name. For example, with Item2 and Item23 taken,
        /// copying Item2 gives the suffixes 2 and 23, so the result is Item24.
        /// </summary>
        private static string GetNewNameTemplate(ICollection<string> names, string templateName)
        {
            string nameWithoutLastNumber = StringHelper.ToLastInt(templateName);

            List<int> ints = names.Where(n => n.StartsWith(nameWithoutLastNumber))
                .Select(n => n.Substring(nameWithoutLastNumber.Length))
                .Where(n => int.TryParse(n, out int _))
                .Select(int.Parse)
                .ToList();

            // When no numbered name matches, the full original name gets a 1 appended, so copying
            // Main with nothing numbered suggests Main1.
            return ints.Any() ? $"{nameWithoutLastNumber}{ints.Max() + 1}" : $"{templateName}{1}";
        }

        /// <summary>
        /// Returns an empty string when the dialog is cancelled or the entered name already exists,
        /// so callers need only one empty check.
        /// </summary>
        private static string GetInputName(IList<string> existNames, string newNameTemplate)
        {
            var window = new EditStringWindow(EditStringWindowMode.Name, newNameTemplate, existNames);
            window.ShowDialog();
            if (!window.Result)
                return string.Empty;

            string result = window.Value;

            return existNames.Contains(result)
                ? string.Empty
                : result;
        }

        /// <summary>
        /// New ids count down from -1, so the smallest recorded key is the one given out last; an
        /// empty record yields 0.
        /// </summary>
        private static int GetIdLastCreatedElement()
        {
            IDictionary<int, Type> resultCreatedelements = ElementChangesController.GetCreatedElements();
            return resultCreatedelements.Any() ? resultCreatedelements.Keys.Min() : 0;
        }

        /// <summary>
        /// Refuses deletion while any load classification's demand factor has the same Id, and
        /// lists those classifications' names. The match is by Id, not by reference.
        /// </summary>
        public static bool DeleteDemandFactor(ObservableCollection<IDemandFactor> demandFactors, IDemandFactor demandFactor, ObservableCollection<ILoadClassification> loadClassifications)
        {
            try
            {
                List<string> elementsUsed = loadClassifications
                    .Where(n => n.DemandFactor.Id == demandFactor.Id)
                    .Select(n => n.Name)
                    .ToList();

                if (elementsUsed.Any())
                {
                    MessageBox.Show(DialogTexts.InfoElementCannotBeDeleted + "\n\n" + string.Join("\n", elementsUsed),
                        DialogTitles.Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                // The id is read before removal and recorded afterwards, so a deletion is recorded
                // only once the element has left the collection.
                int elementId = demandFactor.Id;
                demandFactors.Remove(demandFactor);
                ElementChangesController.AddDeletedElement(elementId);

                return true;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return false;
            }
        }

        public static bool DeleteLoadClassification(
            ObservableCollection<ILoadClassification> loadClassifications, ILoadClassification sytaDorLoadClassification)
        {
            try
            {
                // A load classification whose FamilyNames is not empty cannot be deleted; the
                // message lists those names.
                if (sytaDorLoadClassification.FamilyNames.Any())
                {
                    MessageBox.Show(
                        DialogTexts.InfoElementCannotBeDeleted + "\n\n" +
                        string.Join("\n", sytaDorLoadClassification.FamilyNames), DialogTitles.Information,
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                int elementId = sytaDorLoadClassification.Id;
                loadClassifications.Remove(sytaDorLoadClassification);
                ElementChangesController.AddDeletedElement(elementId);

                return true;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return false;
            }
        }

        public static void Import(ObservableCollection<ILoadClassification> existLoadClassifications, ObservableCollection<IDemandFactor> existDemandFactors)
        {
            // The import window receives the caller's own collections along with a fixed
            // identifier string, and this call blocks until the window closes.
            var windowImport = new WindowImport("ZensaRixWindowImportILoadClassification", existLoadClassifications, existDemandFactors);
            windowImport.ShowDialog();
        }

        public static bool Rename<T>(IList<T> elements, IElement element)
        {
            try
            {
                List<string> elementNames = elements.Select(n => ((IElement)n).Name).ToList();
                // The rename dialog receives all current names, including this element's own name.
                var window = new EditStringWindow(EditStringWindowMode.Rename, element.Name, elementNames);
                window.ShowDialog();

                // Whatever Value the dialog holds after it closes is used. An unchanged name or
                // one that is already taken leaves the element as it is and returns false.
                string newName = window.Value;

                if (element.Name == newName)
                    return false;

                if (elementNames.Contains(newName))
                    return false;

                element.Name = newName;
                ElementChangesController.AddRenamedElement(element.Id, newName);

                return true;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return false;
            }
        }
    }
}
