/*
 * Groups the loads below a panel or circuit by load classification and lets the user set the
 * panel's classification by hand. The groups are rebuilt from the reference node's descendants,
 * once on construction and again on each RefreshLoadClassificationElements call. Setting the
 * classification runs with the update lock temporarily released. In Revit mode it also pushes
 * parameter changes and re-reads the element. It ends by refreshing the panel diagram, and the
 * lock's prior state is restored afterward.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Comparers;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitManager.DataUpdater.Updaters;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Controllers.Locker;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    public sealed class DemandFactorCircuitViewModel : BaseViewModel
    {
        #region Constructors

        public DemandFactorCircuitViewModel(IPowerElectrical powerElectrical)
        {
            PowerElectrical = powerElectrical;
            GetLoadClassificationElements(powerElectrical);
        }

        /// <summary>
        /// Rebuilds the groups from the current PowerElectrical, for example after loads or
        /// classifications changed.
        /// </summary>
        public void RefreshLoadClassificationElements()
        {
            GetLoadClassificationElements(PowerElectrical);
        }

        /// <summary>
        /// Builds a fresh list and assigns it once at the end, so bindings see a single change. If
        /// there is no reference node, or any step throws, the exception is logged and the previous
        /// list stays in place.
        /// </summary>
        private void GetLoadClassificationElements(IPowerElectrical powerElectrical)
        {
            try
            {
                IElectricalNode rootElement = powerElectrical?.ReferenceElectricalNode;
                if (rootElement == null)
                    return;

                List<LoadClassificationElementsViewModel> loadClassificationsElements = new List<LoadClassificationElementsViewModel>();

                List<IElectricalElement> allElectricalElements = rootElement.AllChildElectricalElements.ToList();
                // Distinct classifications in first-seen order, compared with ElementComparer;
                // elements without a classification are left out.
                IEnumerable<ILoadClassification> categories = allElectricalElements
                    .Select(n => n.PowerElectrical.LoadClassification)
                    .Where(n => n != null)
                    .Distinct(new ElementComparer<ILoadClassification>());

                foreach (var loadClassification in categories)
                {
                    // Matches by Id and keeps only positive apparent loads. For example, A (L1,
                    // 5), B (L1, 0) and C (L2, 0) give one L1 group holding A; L2 is skipped
                    // because its only element has zero load.
                    List<IElectricalElement> loadClassificationElements = allElectricalElements
                        .Where(n => n.PowerElectrical.LoadClassification?.Id == loadClassification?.Id
                                    && n.PowerElectrical.ElementApparentLoad > 0).ToList();
                    if (!loadClassificationElements.Any())
                        continue;

                    // Every group shares the global classification list and takes the
                    // AdditionalDemandFactor from the PowerElectrical passed in.
                    var loadClassificationsGroupViewModel =
                        new LoadClassificationElementsViewModel(powerElectrical, ElectricalData.LoadClassifications,
                            loadClassification, loadClassificationElements)
                        {
                            AdditionalDemandFactor = powerElectrical.AdditionalDemandFactor,
                        };
                    loadClassificationsElements.Add(loadClassificationsGroupViewModel);
                }

                LoadClassificationsElements = loadClassificationsElements;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        #endregion

        #region Properties

        private IPowerElectrical _powerElectrical;
        private List<LoadClassificationElementsViewModel> _loadClassificationsElements;

        public IPowerElectrical PowerElectrical
        {
            get => _powerElectrical;
            set
            {
                _powerElectrical = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A panel resolves to itself and a circuit to the panel feeding it; any other type, or no
        /// PowerElectrical at all, yields null.
        /// </summary>
        public IElectricalPanel ElectricalPanel => PowerElectrical?.ElectricalType switch
        {
            ElectricalType.ElectricalPanel => PowerElectrical.ReferenceAsElectricalPanel,
            ElectricalType.ElectricalCircuit => PowerElectrical.ReferenceAsElectricalCircuit.ElectricalPanel,
            _ => null
        };

        public IElectricalCircuit ElectricalCircuit => PowerElectrical?.ReferenceAsElectricalCircuit;

        public List<LoadClassificationElementsViewModel> LoadClassificationsElements
        {
            get => _loadClassificationsElements;
            set
            {
                _loadClassificationsElements = value;
                OnPropertyChanged();
            }
        }

        

        public ObservableCollection<ILoadClassification> LoadClassifications => ElectricalData.LoadClassifications;



        /// <summary>
        /// Reads and writes the classification of the resolved panel, not of a circuit, so on a
        /// circuit it reflects that circuit's panel.
        /// </summary>
        public ILoadClassification SelectedLoadClassification
        {
            get => ElectricalPanel?.PowerElectrical.LoadClassification;
            set
            {
                // Without a panel, the value is dropped silently and no change is raised.
                if (ElectricalPanel == null)
                    return;

                // Verzögerung des Aktualiserns bis die Revit-Datenbank aktualisiert wurde            
                var isLocked = UpdateLock.Locked;
                UpdateLock.Unlock();

                try
                {
                    ElectricalPanel.PowerElectrical.SetManualLoadClassification(value);

                    if (StartConfiguration.IsRevitMode)
                    {
                        try
                        {
                            // Read before ModifyParameters runs, so it reflects whether parameters
                            // were pending before the push.
                            bool modifyParameters = ElectricalPowerElementUpdater.AnyModifyParameters;
                            ElectricalPowerElementUpdater.ModifyParameters();
                            // Locks again right after the push, so the write-back below runs with
                            // the lock held.
                            UpdateLock.Lock();

                            IElectricalElement power = null;
                            // Only when parameters were pending is the element fetched again by
                            // the panel Id and its classification reassigned.
                            if (modifyParameters)
                                power = ElectricalData.GetElectricalElement(ElectricalPanel.Id);

                            if (power != null)
                                power.PowerElectrical.LoadClassification = value;
                        }
                        catch (System.IO.FileLoadException)
                        {
                            // keine Aktion erforderlich
                        }
                        catch (System.IO.FileNotFoundException)
                        {
                            // keine Aktion erforderlich
                        }
                    }
                    ViewModelController.PanelDiagramViewModel.RefreshLoadClassificationName();
                }
                finally
                {
                    // Restores the lock state captured before Unlock, whatever the lock calls
                    // inside did and even when an exception leaves the setter.
                    UpdateLock.SetLock(isLocked);
                }
                // Reached only when nothing threw, apart from the two swallowed file exceptions.
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
