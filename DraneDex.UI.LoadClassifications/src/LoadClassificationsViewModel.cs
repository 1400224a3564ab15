/*
 * Backs a dialog for editing load classifications and demand factors that live in the shared
 * ElectricalData singleton. Constructing it clears the global change tracker, replaces each
 * classification's demand factor with the matching instance from the demand-factor list, and
 * selects a starting classification. Selecting a classification shows its demand factor; selecting
 * a demand factor picks the calculation-method content, the combobox group, the assignment popup
 * and the list-item highlight. Edits are recorded in ElementChangesController by Id and type.
 * ApplyChanges later reads those records to find affected circuits, recalculates their loads and
 * then saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using static DraneDex.Controllers.SytaDorController;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.LoadClassifications
{
    /// <summary>
    /// Implements INotifyPropertyChanged by hand, and it also drives WPF controls of the view
    /// directly (list item containers, Tag values, the popup), so it only works while the view's
    /// list box has generated its item containers.
    /// </summary>
    public sealed class LoadClassificationsViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        // - Properties -

        public ElectricalData ElectricalData => ElectricalData.Instance;

        /// <summary>
        /// Kept so the view model can reach the demand factor list box and the assignment popup by
        /// name, and pass the view to ContentController.
        /// </summary>
        private readonly LoadClassificationsView _loadClassificationsView;
        /// <summary>
        /// Collects the Ids of classifications that got a new demand factor through
        /// SetDemandFactorForLoadClassification; a HashSet keeps repeated assignments to one
        /// classification as a single entry.
        /// </summary>
        private readonly HashSet<int> _idsChangedLoadClassifications;
        private IDemandFactor _selectedDemandFactor;
        private ILoadClassification _selectedLoadClassification;
        private DemandFactorOptions _demandFactorOptions;
        private DemandFactorOptionsComboBox _demandFactorOptionsComboBox;
        private bool _isEnabledButtonDeleteLoadClassification;

        #region Constructor

        public LoadClassificationsViewModel(LoadClassificationsView loadClassificationsView, ILoadClassification selectedLoadClassification)
        {
            // Reset all changes before
            ElementChangesController.ResetAll();

            _loadClassificationsView = loadClassificationsView;
            _idsChangedLoadClassifications = new HashSet<int>();

            // Set unique elements to each load classification
            SetLoadClassificationsDemandFactors();

            // Init selected element
            if (ElectricalData.LoadClassifications.Any())
            {
                // Prefers the classification with the same Id as the one passed in and falls back
                // to the first one. For example, a passed Id of 12 that is no longer in the list,
                // or a null argument (so the comparison is against null), selects the first item
                // instead.
                SelectedLoadClassification = 
                    ElectricalData.LoadClassifications.FirstOrDefault(n => n.Id == selectedLoadClassification?.Id)
                    ?? ElectricalData.LoadClassifications.FirstOrDefault();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reconnects each classification's DemandFactor to the object with the same Id in
        /// DemandFactors. The highlight and popup look up list containers by object reference, so a
        /// separate copy with an equal Id would find no container. If no entry matches,
        /// FirstOrDefault yields null and the classification ends up with no demand factor.
        /// </summary>
        private void SetLoadClassificationsDemandFactors()
        {
            foreach (var loadClassification in ElectricalData.LoadClassifications)
            {
                var demandFactor = loadClassification.DemandFactor;
                var copyDemandFactor = ElectricalData.DemandFactors.FirstOrDefault(n => n?.Id == demandFactor?.Id);
                loadClassification.DemandFactor = copyDemandFactor;
            }
        }

        /// <summary>
        /// Runs only when something was changed or created in this session. Loads are recalculated
        /// before the save, and any exception from either step is logged rather than thrown to the
        /// caller.
        /// </summary>
        public void ApplyChanges()
        {
            try
            {
                if (!ElementChangesController.HasChanges && !ElementChangesController.HasCreated)
                    return;

                // Saves
                RecalculateLoads();

                // Saves data
                try
                {
                    UpdateController.UpdateLoadClassification();
                }
                catch (System.IO.FileNotFoundException)
                {
                    // Wenn der Test durchgeführt wird
                }
                catch (System.IO.FileLoadException)
                {
                    // Wenn der Test durchgeführt wird
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Each affected circuit is recalculated once, because GetChangedElectricalCircuits
        /// collects them in a set. Two elements on the same circuit C lead to a single
        /// recalculation of C.
        /// </summary>
        private static void RecalculateLoads()
        {
            // Berechnung zurücksetzen
            var changedElectricalCircuits = GetChangedElectricalCircuits();
            foreach (var electricalCircuit in changedElectricalCircuits)
                ElectricalCalculator.ReCalculateEstimateTrueLoad(electricalCircuit);
        }

        /// <summary>
        /// Maps changed classifications to the circuits of their elements; a null classification
        /// adds no circuits because the empty list replaces its elements.
        /// </summary>
        private static HashSet<IElectricalCircuit> GetChangedElectricalCircuits()
        {
            var changedLoadClassifications = GetChangedLoadClassifications();
            var electricalCircuits = new HashSet<IElectricalCircuit>();

            foreach (var loadClassification in changedLoadClassifications)
            {
                // Refreshing before reading ElectricalElements makes the circuit lookup use the
                // classification's current element list.
                loadClassification?.RefreshElements();

                foreach (var electricalElement in loadClassification?.ElectricalElements ?? new List<IElectricalElement>())
                {
                    electricalCircuits.Add(electricalElement.ElectricalCircuit);
                }
            }

            return electricalCircuits;
        }

        /// <summary>
        /// Translates the change tracker's (Id, type) entries into classifications, and the set
        /// keeps a classification that matches several entries only once.
        /// </summary>
        private static IEnumerable<ILoadClassification> GetChangedLoadClassifications()
        {
            var loadClassifications = new HashSet<ILoadClassification>();
            foreach (var changedElement in ElementChangesController.GetChangedElements())
            {
                var id = changedElement.Key;
                var type = changedElement.Value;
                // The type decides what the Id is compared with. For an entry (7,
                // typeof(IDemandFactor)), every classification whose DemandFactor.Id is 7 is
                // selected. For typeof(ILoadClassification), the classification with Id 7 is
                // selected. For any other type, the Id is compared with 0.
                var list = ElectricalData.LoadClassifications
                    .Where(n => id ==
                                (type == typeof(ILoadClassification) ? n.Id :
                                    type == typeof(IDemandFactor) ? n.DemandFactor.Id : 0));
                loadClassifications.AddRange(list);
            }

            return loadClassifications;
        }

        /// <summary>
        /// Assigns the shown demand factor to the selected classification and records it as
        /// changed. The order matters: ResetColors clears every highlight, then SetPopup sees that
        /// the shown factor now equals the assigned one and closes the popup, and finally the newly
        /// assigned factor is highlighted.
        /// </summary>
        public void SetDemandFactorForLoadClassification()
        {
            SelectedLoadClassification.DemandFactor = SelectedDemandFactor;

            // Add id for update
            _idsChangedLoadClassifications.Add(SelectedLoadClassification.Id);

            // Set global changes
            ElementChangesController.AddChangedElement(SelectedLoadClassification.Id, typeof(ILoadClassification));

            // Reset colors before update
            ResetColors();

            // Popup
            SetPopup(SelectedDemandFactor);

            // Set other color
            SetColorSetDemandFactor();
        }

        #endregion

        #region Properties

        public IDemandFactor SelectedDemandFactor
        {
            get => _selectedDemandFactor;
            set => SetSelectedDemandFactor(value);
        }

        /// <summary>
        /// The notification is raised before the null check, so the view also sees a cleared
        /// selection. The combobox, content area, popup and highlight are left as they were when
        /// the value is null.
        /// </summary>
        private void SetSelectedDemandFactor(IDemandFactor value)
        {
            _selectedDemandFactor = value;
            OnPropertyChanged(nameof(SelectedDemandFactor));

            // Extern
            if (SelectedDemandFactor == null)
                return;

            // Set combobox content
            DemandFactorOptions = value.CalculateOptions;

            // Reset combobox
            RefreshDemandFactorOptionsComboBox(value.CalculateOptions);

            // Popup
            SetPopup(value);

            // Set other color
            SetColorSetDemandFactor();
        }

        /// <summary>
        /// Normalisiert die Kombobox in darstellbare Optionen.
        /// </summary>
        private void RefreshDemandFactorOptionsComboBox(DemandFactorOptions value)
        {
            // Two calculation options share each combobox entry, so QuantityTable and its per-portion
            // form both show as QuantityTable, and LoadTable and its per-portion form both show as LoadTable.
            switch (value)
            {
                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.Constant:
                    DemandFactorOptionsComboBox = Model.Interfaces.Electrical.Enums.DemandFactorOptionsComboBox.Constant;
                    break;

                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.QuantityTable:
                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.QuantityTablePerPortion:
                    DemandFactorOptionsComboBox = Model.Interfaces.Electrical.Enums.DemandFactorOptionsComboBox.QuantityTable;
                    break;

                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.LoadTable:
                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.LoadTablePerPortion:
                    DemandFactorOptionsComboBox = Model.Interfaces.Electrical.Enums.DemandFactorOptionsComboBox.LoadTable;
                    break;
            }
        }

        public ILoadClassification SelectedLoadClassification
        {
            get => _selectedLoadClassification;
            // Order matters: highlights are cleared before SelectedDemandFactor is set, because
            // that setter marks the new classification's assigned factor again. A null value
            // clears the shown demand factor as well.
            set
            {
                _selectedLoadClassification = value;
                OnPropertyChanged();

                ResetColors();

                SelectedDemandFactor = value?.DemandFactor;

                // Deleting stays possible only while more than one classification exists. With
                // exactly one, the button is disabled, so the list cannot be emptied through the
                // dialog.
                IsEnabledButtonDeleteLoadClassification = ElectricalData.LoadClassifications.Count > 1;
            }
        }

        public DemandFactorOptions DemandFactorOptions
        {
            get => _demandFactorOptions;
            // No equality check here: every assignment, including the same value, asks
            // ContentController to show the content for SelectedDemandFactor.
            set
            {
                _demandFactorOptions = value;
                OnPropertyChanged();

                // Set the correct contentn control
                ContentController.SetContentCalculationMethod(_loadClassificationsView, SelectedDemandFactor);
            }
        }

        public DemandFactorOptionsComboBox DemandFactorOptionsComboBox
        {
            get => _demandFactorOptionsComboBox;
            set => SetDemandFactorOptionsComboBox(value);
        }

        /// <summary>
        /// Returns early when the value is unchanged, so reassigning the same group from code does
        /// not touch the demand factor.
        /// </summary>
        private void SetDemandFactorOptionsComboBox(DemandFactorOptionsComboBox value)
        {
            // Stellt die entsprechenden Eingabemöglichkeiten dar.
            if (_demandFactorOptionsComboBox == value)
                return;

            _demandFactorOptionsComboBox = value;
            OnPropertyChanged(nameof(DemandFactorOptionsComboBox));

            // Intern
            switch (SelectedDemandFactor.CalculateOptions)
            {
                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.Constant:
                    if (value != Model.Interfaces.Electrical.Enums.DemandFactorOptionsComboBox.Constant)
                        SetDemandFactorOptions(value);
                    break;

                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.QuantityTable:
                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.QuantityTablePerPortion:
                    if (value != Model.Interfaces.Electrical.Enums.DemandFactorOptionsComboBox.QuantityTable)
                        SetDemandFactorOptions(value);
                    break;

                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.LoadTable:
                case Model.Interfaces.Electrical.Enums.DemandFactorOptions.LoadTablePerPortion:
                    if (value != Model.Interfaces.Electrical.Enums.DemandFactorOptionsComboBox.LoadTable)
                        SetDemandFactorOptions(value);
                    break;
            }
        }

        /// <summary>
        /// Stores the combobox value as the factor's calculation option. It then mirrors it into
        /// DemandFactorOptions, which switches the content area, and records the factor as changed
        /// as an IDemandFactor.
        /// </summary>
        private void SetDemandFactorOptions(DemandFactorOptionsComboBox value)
        {
            SelectedDemandFactor.CalculateOptions = (DemandFactorOptions)value;
            DemandFactorOptions = (DemandFactorOptions)value;

            // Set global changes
            ElementChangesController.AddChangedElement(SelectedDemandFactor.Id, typeof(IDemandFactor));
        }

        public bool IsEnabledButtonDeleteLoadClassification
        {
            get => _isEnabledButtonDeleteLoadClassification;
            set
            {
                _isEnabledButtonDeleteLoadClassification = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Command

        // Import Classification
        public ICommand ImportLoadClassificationCommand 
        {
            // Each read of a command property builds a new CommandHandler, so bindings get a fresh
            // instance each time. Every command can always run, and exceptions are logged instead
            // of reaching WPF.
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // Both collections are passed because an imported classification may
                            // bring demand factors with it.
                            LoadClassificationsController.Import(ElectricalData.LoadClassifications, ElectricalData.DemandFactors);
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        // Create Classification
        public ICommand CreateLoadClassificationCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // The demand factor list is passed so a new classification can be
                            // linked to an existing factor.
                            LoadClassificationsController.Create(typeof(ILoadClassification), ElectricalData.LoadClassifications, ElectricalData.DemandFactors);
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        // Copy Classification
        public ICommand CopyLoadClassificationCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            LoadClassificationsController.Copy(ElectricalData.LoadClassifications, SelectedLoadClassification);
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        // Rename Classifcation
        public ICommand RenameLoadClassificationCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            LoadClassificationsController.Rename(ElectricalData.LoadClassifications, SelectedLoadClassification);
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        // Delete Classification
        public ICommand DeleteLoadClassificationCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // The index is taken before deletion so the selection can move to the
                            // item that now sits at the same position. With three items, deleting
                            // the one at index 0 selects the former second item. Deleting the one
                            // at index 2 leaves a count of 2, so the selection falls back to the
                            // first item.
                            var index = ElectricalData.LoadClassifications.IndexOf(SelectedLoadClassification);
                            LoadClassificationsController.DeleteLoadClassification(
                                ElectricalData.LoadClassifications, SelectedLoadClassification);
                            SelectedLoadClassification = index < ElectricalData.LoadClassifications.Count ?
                                ElectricalData.LoadClassifications.ElementAt(index) :
                                ElectricalData.LoadClassifications.FirstOrDefault();
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        // Create Beiwert
        public ICommand CreateDemandFactorCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // Creating a demand factor needs no second collection, unlike creating
                            // a classification.
                            LoadClassificationsController.Create(typeof(IDemandFactor), ElectricalData.DemandFactors, null);
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        // Copy Beiwert
        public ICommand CopyDemandFactorCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            LoadClassificationsController.Copy(ElectricalData.DemandFactors, SelectedDemandFactor);
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        // Rename Beiwert
        public ICommand RenameDemandFactorCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            LoadClassificationsController.Rename(ElectricalData.DemandFactors, SelectedDemandFactor);
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        // Delete Beiwert
        public ICommand DeleteDemandFactorCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            var index = ElectricalData.DemandFactors.IndexOf(SelectedDemandFactor);
                            // The classification list is passed along with the demand factor being
                            // removed.
                            LoadClassificationsController.DeleteDemandFactor(ElectricalData.DemandFactors, SelectedDemandFactor,
                                ElectricalData.LoadClassifications);
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        // OK
        public ICommand SetDemandFactorCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // Exceptions, including those raised when nothing is selected, are
                            // logged here.
                            SetDemandFactorForLoadClassification();
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    },
                };
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // ApplyChanges logs its own failures, so this handler only catches
                            // errors raised outside its try block.
                            ApplyChanges();
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Its action does nothing, so edits already made to the shared objects in ElectricalData
        /// stay as they are; only ApplyChanges recalculates and saves.
        /// </summary>
        public object CancelCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    }
                };
            }
        }

        #endregion

        #region UI

        /// <summary>
        /// Clears the highlight Tag on every item that has a generated container. Items whose
        /// container is not generated return null and are skipped.
        /// </summary>
        private void ResetColors()
        {
            var elements = _loadClassificationsView.ListBoxDemandFactors;
            foreach (var item in elements.Items)
            {
                var container = (ListBoxItem)elements.ItemContainerGenerator.ContainerFromItem(item);
                if (container != null)
                    container.Tag = string.Empty;
            }
            
        }

        /// <summary>
        /// Closes the popup when the shown factor is already the one assigned to the selected
        /// classification. Otherwise it opens the popup to the left of the shown factor's list
        /// item, offering to assign it.
        /// </summary>
        private void SetPopup(IDemandFactor selectedDemandFactor)
        {
            // Null-propagation makes both sides null when neither a classification nor a factor is
            // set. That counts as equal, so the popup stays closed.
            var selectedDemandFactorId = SelectedLoadClassification?.DemandFactor?.Id;
            var popup = _loadClassificationsView.PopupSelectDemandFactor;

            if (selectedDemandFactor?.Id == selectedDemandFactorId)
            {
                popup.IsOpen = false;
            }
            else
            {
                var elements = _loadClassificationsView.ListBoxDemandFactors;
                var container = (FrameworkElement)elements.ItemContainerGenerator.ContainerFromItem(selectedDemandFactor);

                popup.IsOpen = true;
                popup.PlacementTarget = container;
                // Placement is refreshed after changing the target so the already-open popup moves
                // to the newly shown item.
                popup.RefreshPlacement(PlacementMode.Left);
            }
        }

        /// <summary>
        /// Marks the list item of the factor assigned to the selected classification with
        /// Tags.SetItem, which is distinct from the cleared Tag that ResetColors leaves on the
        /// others.
        /// </summary>
        private void SetColorSetDemandFactor()
        {
            var elements = _loadClassificationsView.ListBoxDemandFactors;
            var demandFactor = SelectedLoadClassification?.DemandFactor;
            var container = (ListBoxItem)elements.ItemContainerGenerator.ContainerFromItem(demandFactor);

            if (container != null)
                container.Tag = Tags.SetItem;
        }

        #endregion

        #region Propertychanges

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the property name when this is called from a setter; the
        /// helper setters pass the name explicitly because they are not the property itself.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
