/*
 * Drives the circuit grid for the selected electrical panel. The newest instance is kept in
 * Instance; its constructor passes the previous instance to the base class and removes that
 * instance's column-mode and selection-change handlers. When the panel changes, the grid gets the
 * panel's own circuit collection, and a CalculationParameters change in ColumnModeViewModel
 * replaces it with a copy. Grid selection flows through SelectedItems into
 * SelectedElectricalCircuits, the shared SelectionData and the circuit diagram, while selection
 * made elsewhere flows back into CurrentElectricalCircuit. Most commands act on the clicked column
 * and on the selected circuits, or on all circuits when exactly one is selected.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Controllers.Events;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.RevitManagers.Elements;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.Helpers.ViewModels;
using DraneDex.UI.MainWindow.ElectricalDataView.Helpers;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel.Wires;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    public class ElectricalCircuitsViewModel : BaseElectricalViewModel
    {
        /// <summary>
        /// Holds the most recently constructed instance; the constructor reads the old value before
        /// overwriting it.
        /// </summary>
        public static ElectricalCircuitsViewModel Instance { get; private set; }

        /// <summary>
        /// Instance is still the previous object when this base argument is evaluated, because the
        /// new value is only assigned in the body, so the base class receives the instance being
        /// replaced (or null for the first one).
        /// </summary>
        public ElectricalCircuitsViewModel() : base(ElectricalType.ElectricalPanel, Instance)
        {
            // Both handlers belong to the old instance and are removed through Instance before it
            // is overwritten; otherwise the replaced view model would keep receiving column-mode
            // and selection events.
            if (Instance != null) Instance.ColumnModeViewModel.PropertyChanged -= Instance.UpdatePhasesList;
            if (Instance != null) SytaDorController.SelectionData.SelectedElectricalCircuitChanged -= Instance.SelectionDataOnSelectedElectricalCircuitChanged;
            Instance = this;
            // Each instance gets its own ColumnModeViewModel, and UpdatePhasesList listens for its
            // property changes.
            ColumnModeViewModel = new ColumnModeViewModel();
            ColumnModeViewModel.PropertyChanged += UpdatePhasesList;
            // This subscription is removed when a newer instance replaces this one, so only the
            // current Instance receives selection changes.
            SytaDorController.SelectionData.SelectedElectricalCircuitChanged += SelectionDataOnSelectedElectricalCircuitChanged;
        }

        /// <summary>
        /// Mirrors a circuit selected elsewhere into CurrentElectricalCircuit.
        /// </summary>
        private void SelectionDataOnSelectedElectricalCircuitChanged(object sender, SelectedElectricalCircuitChangedArgs args)
        {
            // Returns early while SetterLock reports Locked; SelectedItems pushes its own
            // selection into SelectionData inside a SetterLock scope.
            if (SetterLock.Locked) return;
            var selectedElectricalCircuit = args.ElectricalCircuit;
            // Only a circuit of the shown panel becomes current. A null circuit, a circuit of
            // another panel, or no loaded panel leaves CurrentElectricalCircuit unchanged.
            if (ElectricalPanel != null && selectedElectricalCircuit != null && ElectricalPanel.ElectricalCircuits.Contains(selectedElectricalCircuit))
                CurrentElectricalCircuit = selectedElectricalCircuit;
        }

        /// <summary>
        /// Reacts only to the CalculationParameters property of ColumnModeViewModel; every other
        /// property name falls through the switch.
        /// </summary>
        private void UpdatePhasesList(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CalculationParameters":
                    // A new collection copied from the panel changes the reference, so the setter
                    // notifies and the grid re-reads its rows. From then on the grid holds this
                    // copy until the next panel change assigns the panel's own collection again.
                    ElectricalCircuits = new ObservableCollection<IElectricalCircuit>(ElectricalPanel.ElectricalCircuits);
                    break;
            }
        }

        protected override void OnSelectedElectricalPanelChanged(object sender, SelectedElectricalPanelChangedArgs args)
        {
            // Runs the base handling first; the two lines after it read ElectricalPanel for the
            // power flag and the circuit list.
            base.OnSelectedElectricalPanelChanged(sender,args);
            ColumnModeViewModel.IsPower = ElectricalPanel.IsPower;
            // Assigned by reference, so the grid and the move commands, which receive
            // ElectricalCircuits, work on the very collection the panel holds.
            ElectricalCircuits = ElectricalPanel.ElectricalCircuits;
        }

        public ColumnModeViewModel ColumnModeViewModel { get; }

        /// <summary>
        /// Reads the static PanelWiresViewModel.Instance on every access, so it returns whichever
        /// instance is current at that moment.
        /// </summary>
        public PanelWiresViewModel PanelWiresViewModel => PanelWiresViewModel.Instance;

        private ObservableCollection<IElectricalCircuit> _electricalCircuits;
        public ObservableCollection<IElectricalCircuit> ElectricalCircuits
        {
            get => _electricalCircuits;
            // Raises the change notice on every assignment, with no equality check, so assigning
            // the same collection still makes bindings refresh.
            set
            {
                _electricalCircuits = value;
                OnPropertyChanged(nameof(ElectricalCircuits));
            }
        }

        private IList _selectedItems;
        /// <summary>
        /// Receives the grid's selected rows as a nongeneric list; the typed selection, the shared
        /// selection and the diagram content are all derived from it here.
        /// </summary>
        public IList SelectedItems
        {
            get => _selectedItems;
            set
            {
                // The lock stays held until all the updates below have run, including publishing
                // to SelectionData.
                using (new SetterLock(false))
                {
                    _selectedItems = value;
                    // OfType drops entries that are not circuits and keeps the order of
                    // SelectedItems, so the last circuit in that order becomes
                    // SelectedElectricalCircuit.
                    SelectedElectricalCircuits = SelectedItems.OfType<IElectricalCircuit>().ToList();
                    // Publishes only the last selected circuit, or null when nothing is selected,
                    // to the shared selection.
                    SytaDorController.SelectionData.SelectedElectricalCircuit = SelectedElectricalCircuit;
                    // The diagram receives the devices of the last selected circuit, or null when
                    // nothing is selected.
                    ViewModelController.CircuitDiagramViewModel.ElectricalDeviceContainer = SelectedElectricalCircuit?.Devices;
                    // These two properties are computed from SelectedElectricalCircuits and have
                    // no setter, so their change notices are raised here by hand.
                    OnPropertyChanged(nameof(IsSelectedOneCircuit));
                    OnPropertyChanged(nameof(SelectedCircuitsIsSpare));
                }
            }
        }

        /// <summary>
        /// Null when nothing is selected or before SelectedItems is first set; with several rows
        /// selected, the last one in the selection drives the single-circuit commands.
        /// </summary>
        public IElectricalCircuit SelectedElectricalCircuit => SelectedElectricalCircuits?.LastOrDefault();

        /// <summary>
        /// A null selection counts as zero, so this is true only for exactly one circuit.
        /// </summary>
        public bool IsSelectedOneCircuit => (SelectedElectricalCircuits?.Count ?? 0) == 1;

        /// <summary>
        /// True when every selected circuit is Spare or Space. For example, Spare plus Space gives
        /// true and Spare plus Circuit gives false; a null list gives false, while an empty list
        /// gives true, which is why DeleteSpareCircuitCommand also checks the count.
        /// </summary>
        public bool SelectedCircuitsIsSpare => SelectedElectricalCircuits?.All(n => n.CircuitType == CircuitType.Spare || n.CircuitType == CircuitType.Space) ?? false;

        /// <summary>
        /// True only when the reported Revit version number is greater than 2017.
        /// </summary>
        public bool IsPossibleCreateSpare => SytaDorController.RevitVersion > 2017;

        /// <summary>
        /// Normally rebuilt by the SelectedItems setter; assigning it directly raises no change
        /// notices.
        /// </summary>
        public List<IElectricalCircuit> SelectedElectricalCircuits { get; set; }

        /// <summary>
        /// With exactly one circuit selected this returns every circuit of the grid; with zero or
        /// several it returns the selection itself. For example, one selected row in a ten-row grid
        /// yields ten circuits, and three selected rows yield those three.
        /// </summary>
        public List<IElectricalCircuit> AllOrSelectedElectricalCircuits => IsSelectedOneCircuit? ElectricalCircuits.ToList() : SelectedElectricalCircuits;

        private IElectricalCircuit _currentElectricalCircuit;
        public IElectricalCircuit CurrentElectricalCircuit
        {
            get => _currentElectricalCircuit;
            set
            {
                // Interfaces cannot overload ==, so this is a reference comparison; re-reporting
                // the current circuit raises no notice.
                if (_currentElectricalCircuit == value) return;
                _currentElectricalCircuit = value;
                OnPropertyChanged(nameof(CurrentElectricalCircuit));
            }
        }

        /// <summary>
        /// Delegates to the shared ElectricalDataViewModel, so this list is the same instance that
        /// view model holds.
        /// </summary>
        public ObservableCollection<int> CablesNumbers => ViewModelController.ElectricalDataViewModel.CablesNumbers;

        #region Command

        /// <summary>
        /// Every command property builds a new CommandHandler on each read, so a binding gets a
        /// fresh handler each time it reads the property. Here the grid's selected cells go
        /// straight to ClipboardManager.Copy.
        /// </summary>
        public ICommand CopyCommand => new CommandHandler<IList<DataGridCellInfo>>
                                       {
                                           CanExecuteFunc = () => true,
                                           CommandAction  = ClipboardManager.Copy
                                       };

        /// <summary>
        /// Can run only while the clipboard contains text; the handler receives the whole DataGrid
        /// to paste into.
        /// </summary>
        public ICommand PasteCommand => new CommandHandler<DataGrid>
                                        {
                                            CanExecuteFunc = Clipboard.ContainsText,
                                            CommandAction =  ClipboardManager.Paste
                                        };

        /// <summary>
        /// Passes the selected circuits and the clicked cell, whose column decides which property
        /// values are cleared.
        /// </summary>
        public ICommand DeleteCommand =>
            new CommandHandler<DataGridCellInfo>
            {
                CanExecuteFunc = () => true,
                CommandAction = cellInfo => ElectricalCircuitCellsEditor.DeletePropertyValues(SelectedElectricalCircuits, cellInfo)
            };

        /// <summary>
        /// Needs a selected circuit, and does something only when the clicked column is bound to
        /// ElectricalElements.
        /// </summary>
        public ICommand OpenPanelCommand => new CommandHandler<DataGridCellInfo>
                                            {
                                                CanExecuteFunc = () => SelectedElectricalCircuit != null,
                                                CommandAction = cellInfo =>
                                                                {
                                                                    var name = cellInfo.Column.GetBindingPropertyName();
                                                                    switch (name)
                                                                    {
                                                                        case "ElectricalElements":
                                                                            ViewElements();
                                                                            break;
                                                                    }
                                                                }
                                            };

        private void ViewElements()
        {
            // Acts only when the last selected circuit has exactly one element and that element is
            // a panel. Zero or several elements, or a single non-panel element, leave everything
            // unchanged.
            var electricalElements = SelectedElectricalCircuit.ElectricalElements;
            if (electricalElements.Count == 1 && electricalElements[0] is IElectricalPanel electricalPanel)
            {
                // Opening happens by setting the shared selected panel; nothing in this class is
                // changed directly.
                SytaDorController.SelectionData.SelectedElectricalPanel = electricalPanel;
            }
        }

        /// <summary>
        /// Opens a detail view or toggles a flag chosen by the clicked column's bound property,
        /// always for the last selected circuit; unknown columns do nothing.
        /// </summary>
        public ICommand ContextCommand => new CommandHandler<DataGridCellInfo>
                                          {
                                              CanExecuteFunc = () => SelectedElectricalCircuit != null,
                                              CommandAction = cellInfo =>
                                                              {
                                                                  var name = cellInfo.Column.GetBindingPropertyName();
                                                                  switch (name)
                                                                  {
                                                                      case "AdditionalDevicesAsString":
                                                                          // Additional devices can be opened only on power
                                                                          // circuits that are not Space.
                                                                          if (!SelectedElectricalCircuit.IsPower || SelectedElectricalCircuit.CircuitType == CircuitType.Space) break;
                                                                          // The chosen mode depends on which devices the
                                                                          // circuit already has.
                                                                          var mode = GetAdditionalDevicesSelectedMode();
                                                                          ContentViewModel.SetCircuitView(SelectedElectricalCircuit, mode);
                                                                          break;
                                                                      case "Cable":
                                                                          // The cable view opens only for power circuits whose
                                                                          // type is Circuit, so Spare and Space circuits are
                                                                          // skipped.
                                                                          if (!SelectedElectricalCircuit.IsPower || SelectedElectricalCircuit.CircuitType != CircuitType.Circuit) break;
                                                                          ContentViewModel.SetCircuitView(SelectedElectricalCircuit, SelectMode.Cable);
                                                                          break;
                                                                      case "CircuitNumber":
                                                                          // Circuit numbers open for any circuit type.
                                                                          ContentViewModel.SetCircuitView(SelectedElectricalCircuit, SelectMode.CircuitNumbers);
                                                                          break;
                                                                      case "CircuitBreaker":
                                                                          // Breakers open for every circuit type except Space.
                                                                          if (SelectedElectricalCircuit.CircuitType == CircuitType.Space) break;
                                                                          ContentViewModel.SetCircuitView(SelectedElectricalCircuit, SelectMode.CircuitBreakers);
                                                                          break;
                                                                      case "DemandFactor":
                                                                          // The demand-factor view opens only for type Circuit
                                                                          // and receives the circuit's PowerElectrical data
                                                                          // rather than the circuit itself.
                                                                          if (SelectedElectricalCircuit.CircuitType != CircuitType.Circuit) break;
                                                                          ContentViewModel.SetDemandFactorView(SelectedElectricalCircuit.PowerElectrical);
                                                                          break;
                                                                      case "LockCableLength":
                                                                          // Each click flips the cable-length lock of this one
                                                                          // circuit.
                                                                          SelectedElectricalCircuit.LockCableLength = !SelectedElectricalCircuit.LockCableLength;
                                                                          break;
                                                                      case "LockCalculateCircuit":
                                                                          // Each click flips the calculation lock through
                                                                          // PowerElectricalCircuit.
                                                                          SelectedElectricalCircuit.PowerElectricalCircuit.LockCalculateCircuit = !SelectedElectricalCircuit.PowerElectricalCircuit.LockCalculateCircuit;
                                                                          break;
                                                                  }
                                                              }
                                          };

        /// <summary>
        /// Picks the first view that has content. If additional devices exist, it returns
        /// AdditionalDevices. Otherwise, a breaker with auxiliary devices gives
        /// FaultCurrentProtectiveDevices, and no breaker or a breaker without auxiliary devices
        /// gives CircuitBreakers.
        /// </summary>
        private SelectMode GetAdditionalDevicesSelectedMode()
        {
            if (SelectedElectricalCircuit.Devices.AdditionalDevices.Any()) return SelectMode.AdditionalDevices;
            var circuitBreaker = SelectedElectricalCircuit.Devices.CircuitBreakerInstance;
            // For example, no additional devices and a breaker with two auxiliary devices give
            // FaultCurrentProtectiveDevices; no additional devices and no breaker give
            // CircuitBreakers.
            return circuitBreaker == null ? SelectMode.CircuitBreakers : circuitBreaker.AuxiliaryDevices.Any() ? SelectMode.FaultCurrentProtectiveDevices : SelectMode.CircuitBreakers;
        }

        /// <summary>
        /// Rebalances the panel selected in ElectricalDataViewModel, not this class's
        /// ElectricalPanel, using the deviation from the electrical settings.
        /// </summary>
        public ICommand RebalanceByLoadCommand =>
            new CommandHandler
            {
                CanExecuteFunc = () => true,
                CommandAction = () => SytaDorController.ElectricalCalculator.RebalanceLoad(ViewModelController.ElectricalDataViewModel.SelectedElectricalPanel,
                    RebalanceLoadMode.ByLoad, SytaDorController.ElectricalSettings.RebalanceLoadDeviation)
            };

        /// <summary>
        /// Same as RebalanceByLoadCommand, but uses the ByOrder mode.
        /// </summary>
        public ICommand RebalanceByOrderCommand =>
            new CommandHandler
            {
                CanExecuteFunc = () => true,
                CommandAction = () => SytaDorController.ElectricalCalculator.RebalanceLoad(ViewModelController.ElectricalDataViewModel.SelectedElectricalPanel,
                    RebalanceLoadMode.ByOrder, SytaDorController.ElectricalSettings.RebalanceLoadDeviation)
            };

        /// <summary>
        /// Numbers the clicked column across AllOrSelectedElectricalCircuits, so a single selected
        /// row numbers the whole grid.
        /// </summary>
        public ICommand NumberingCommand => new CommandHandler<DataGridCellInfo>
                                            {
                                                CanExecuteFunc = () => true,
                                                CommandAction = cellInfo => NumberingManager.NumberingDesignation(cellInfo, AllOrSelectedElectricalCircuits)
                                            };

        /// <summary>
        /// Receives only the clicked cell; it takes no circuit list from this class.
        /// </summary>
        public ICommand NumberingInAllPanelsCommand => new CommandHandler<DataGridCellInfo>
                                                       {
                                                           CanExecuteFunc = () => true,
                                                           CommandAction  = NumberingManager.NumberingDesignationInAllPanels
                                                       };

        public ICommand MergeCircuitsCommand => new CommandHandler
                                                {
                                                    CanExecuteFunc = () => true,
                                                    CommandAction = () =>
                                                                    {
                                                                    }
                                                };

        public ICommand SplitCircuitsCommand => new CommandHandler
                                                {
                                                    CanExecuteFunc = () => true,
                                                    CommandAction = () =>
                                                                    {
                                                                    }
                                                };

        /// <summary>
        /// LockAllCommand and UnlockAllCommand share SwitchLockSelectedOrAll and differ only in the
        /// flag value they pass.
        /// </summary>
        public ICommand LockAllCommand => new CommandHandler<DataGridCellInfo>
                                          {
                                              CanExecuteFunc =  () => true,
                                              CommandAction  = cellInfo => SwitchLockSelectedOrAll(cellInfo, true)
                                          };

        public ICommand UnlockAllCommand => new CommandHandler<DataGridCellInfo>
                                            {
                                                CanExecuteFunc = () => true,
                                                CommandAction = cellInfo => SwitchLockSelectedOrAll(cellInfo, false)
                                            };

        private void SwitchLockSelectedOrAll(DataGridCellInfo cellInfo, bool toLock)
        {
            // The clicked cell's bound property chooses which lock is set; other columns do
            // nothing.
            var name = cellInfo.GetBindingPropertyName();
            switch (name)
            {
                case "LockCableLength":
                    // Sets the same value on every circuit of the set rather than toggling it. For
                    // example, with one of three circuits selected, all three grid circuits get
                    // the value.
                    AllOrSelectedElectricalCircuits.ForEach(n => n.LockCableLength = toLock);
                    break;
                case "LockCalculateCircuit":
                    // Only power circuits are touched, because the lock lives on
                    // PowerElectricalCircuit.
                    foreach (var elCircuit in AllOrSelectedElectricalCircuits.Where(n=> n.IsPower))
                        elCircuit.PowerElectricalCircuit.LockCalculateCircuit = toLock;
                    break;
            }
        }

        public ICommand CellEditEndingCommand => new CommandHandler<DataGridCellInfo>
                                                 {
                                                     CanExecuteFunc = () => true,
                                                     CommandAction = cellInfo =>
                                                                     {
                                                                         var bindingProperty = cellInfo.GetBindingPropertyName();
                                                                         // Finishing an edit in the TotalDemandFactor column
                                                                         // calls DemandFactorLock.Unlock; edits in other
                                                                         // columns change nothing here.
                                                                         if (bindingProperty == "TotalDemandFactor") DemandFactorLock.Unlock();
                                                                     }
                                                 };

        public ICommand MoveDownElectricalCircuitCommand => new CommandHandler
                                                            {
                                                                CanExecuteFunc =() => true,
                                                                CommandAction = () =>
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        // Passes both the grid collection and the selection,
                                                                                        // so the order change happens in the collection the
                                                                                        // grid displays.
                                                                                        ElectricalCircuitConnectionManager.MoveDownElectricalCircuits(ElectricalCircuits, SelectedElectricalCircuits);
                                                                                    }
                                                                                    catch (FileLoadException)
                                                                                    {
                                                                                    }
                                                                                    catch (FileNotFoundException)
                                                                                    {
                                                                                    }
                                                                                    catch (System.Exception e)
                                                                                    {
                                                                                        Logger.Error(e);
                                                                                    }
                                                                                }
                                                            };

        public ICommand MoveUpElectricalCircuitCommand => new CommandHandler
                                                          {
                                                              CanExecuteFunc =() => true,
                                                              CommandAction = () =>
                                                                              {
                                                                                  try
                                                                                  {
                                                                                      // Same handling as the move-down command, but moves
                                                                                      // the selection up.
                                                                                      ElectricalCircuitConnectionManager.MoveUpElectricalCircuits(ElectricalCircuits, SelectedElectricalCircuits);
                                                                                  }
                                                                                  catch (FileLoadException)
                                                                                  {
                                                                                  }
                                                                                  catch (FileNotFoundException)
                                                                                  {
                                                                                  }
                                                                                  catch (System.Exception e)
                                                                                  {
                                                                                      Logger.Error(e);
                                                                                  }
                                                                              }
                                                          };

        public ICommand SelectCircuitEquipmentCommand => new CommandHandler
                                                         {
                                                             CanExecuteFunc = () => true,
                                                             CommandAction = () =>
                                                                             {
                                                                                 try
                                                                                 {
                                                                                     // A single try encloses the whole loop, so an
                                                                                     // exception on one circuit stops the circuits after
                                                                                     // it from being processed and is logged.
                                                                                     foreach (var electricalCircuit in SelectedElectricalCircuits)
                                                                                         SytaDorController.ElectricalEquipmentSelector.SelectCircuitEquipment(electricalCircuit);
                                                                                 }
                                                                                 catch (System.Exception e)
                                                                                 {
                                                                                     Logger.Error(e);
                                                                                 }
                                                                             }
                                                         };

        public ICommand CurvesCircuitBreakersCommand => new CommandHandler
                                                        {
                                                            CanExecuteFunc = () => true,
                                                            CommandAction = () => { ContentViewModel.SetCurvesPlotView(SelectedElectricalCircuit?.PowerElectrical); }
                                                        };

        public ICommand SetCircuitFilterCommand => new CommandHandler 
                                                   { 
                                                       CanExecuteFunc = () => true, 
                                                       CommandAction = () => {} 
                                                   };

        public ICommand SelectionBoxCircuitCommand => new CommandHandler
                                                      {
                                                          CanExecuteFunc = () => true,
                                                          CommandAction = () => SelectionBoxManager.CreateSelectionBox(SelectedElectricalCircuits)
                                                      };

        public ICommand CreateSpareCircuitCommand => new CommandHandler
                                                     {
                                                         CanExecuteFunc = () => true,
                                                         CommandAction = () =>
                                                                         {
                                                                             // On a one-phase panel a one-phase spare is created
                                                                             // at once; any other panel first opens the view for
                                                                             // choosing the phases.
                                                                             if (ElectricalPanel.PowerElectrical.IsOnePhase) SytaDorController.SpareCircuitsController.Create(ElectricalPanel, PhasesNumber.One);
                                                                             else ContentViewModel.SetSparePhasesView();
                                                                         }
                                                     };

        public ICommand DeleteSpareCircuitCommand => new CommandHandler
                                                     {
                                                         CanExecuteFunc = () => SelectedElectricalCircuits?.Count > 0 && SelectedCircuitsIsSpare,
                                                         CommandAction = () => SelectedElectricalCircuits.ToList().ForEach(n => SytaDorController.SpareCircuitsController.Delete(n))
                                                     };

        #endregion
    }
}
