/*
 * Computes the true load of a group of electrical elements under one load classification, and
 * assigns a chosen classification to every element. LoadTrue is the plain sum of apparent load
 * times power factor. The estimate scales that sum by the additional demand factor and the
 * classification's demand factor, and TotalDemandFactor is the estimate divided by LoadTrue.
 * Selecting a classification runs UpdateElectricalData, which sets DemandFactor, which sets
 * DemandFactorValue, which reruns SetLoadTrueEstimate. UpdateElectricalData holds the global
 * UpdateLock while it writes, and it restores the lock state it found when it finishes or throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    public sealed class LoadClassificationElementsViewModel : BaseViewModel
    {
        private List<IElectricalElement> _electricalElements;
        private IPowerElectrical _powerElectrical;
        private IDemandFactor _demandFactor;
        private ILoadClassification _selectedLoadClassification;
        /// <summary>
        /// Starts at 1 so that an estimate made before any demand factor is set leaves the sum
        /// unscaled.
        /// </summary>
        private double _demandFactorValue = 1;
        private double _additionalDemandFactor;
        private double _totalDemandFactor;
        private double _loadTrue;
        private double _loadTrueEstimate;
    
    
        public LoadClassificationElementsViewModel(IPowerElectrical powerElectrical,
            IList<ILoadClassification> loadClassifications, ILoadClassification selectedLoadClassification,
            List<IElectricalElement> electricalElectricalElements)
        {
            PowerElectrical = powerElectrical;
            _additionalDemandFactor = powerElectrical?.AdditionalDemandFactor ?? 0;
            ElectricalElements = electricalElectricalElements;
            LoadClassifications = loadClassifications;

            // Must follow the ElectricalElements assignment, because the update reads the
            // elements. A null classification equals the initial null field, so it triggers no
            // update.
            SelectedLoadClassification = selectedLoadClassification;

            SetLoadTrueEstimate();
        }

        /// <summary>
        /// Example: elements with apparent loads 10 and 20 and power factor 0.9 give LoadTrue 27.
        /// With an additional factor of 0.8 and a demand factor of 0.5, the sum is 21.6, the
        /// estimate is 10.8 and TotalDemandFactor is 0.4.
        /// </summary>
        private void SetLoadTrueEstimate()
        {
            double sumApparentLoad = 0;
            // DemandFactorValue is 1 while no demand factor is set.
            var demandFactorValue = DemandFactorValue;
            foreach (var element in ElectricalElements)
            {
                // Read from PowerElectrical rather than from _additionalDemandFactor, and 1 when
                // there is no PowerElectrical.
                var additionDemandFactor = PowerElectrical?.AdditionalDemandFactor ?? 1;
                
                sumApparentLoad += element.PowerElectrical.ElementApparentLoad * element.PowerElectrical.ElementPowerFactor * additionDemandFactor;
            }

            LoadTrueEstimate = sumApparentLoad * demandFactorValue;
            // As double division, a LoadTrue of zero yields infinity or NaN here rather than an
            // exception.
            TotalDemandFactor = LoadTrueEstimate / LoadTrue;
        }

        public IPowerElectrical PowerElectrical
        {
            get => _powerElectrical;
            set
            {
                if (Equals(value, _powerElectrical)) return;
                _powerElectrical = value;
                OnPropertyChanged(nameof(PowerElectrical));
            }
        }

        public IDemandFactor DemandFactor
        {
            get => _demandFactor;
            set
            {
                if (Equals(_demandFactor, value)) return;
                _demandFactor = value;
                OnPropertyChanged(nameof(DemandFactor));

                // No demand factor means a neutral factor of 1, which leaves the estimate
                // unscaled.
                DemandFactorValue = value != null
                    ? value.GetValue(ElectricalElements)
                    : 1;
            }
        }

        public double DemandFactorValue
        {
            get => _demandFactorValue;
            set
            {
                // double.Epsilon is the smallest positive double, so only an exactly equal value
                // is skipped.
                if (Math.Abs(_demandFactorValue - value) < double.Epsilon) return;
                _demandFactorValue = value;
                OnPropertyChanged(nameof(DemandFactorValue));

                SetLoadTrueEstimate();
            }
        }

        public double AdditionalDemandFactor
        {
            get => _additionalDemandFactor;
            set
            {
                if (Math.Abs(_additionalDemandFactor - value) < double.Epsilon) return;
                _additionalDemandFactor = value;

                OnPropertyChanged(nameof(AdditionalDemandFactor));

                // PowerElectrical must not be null. The model is written before the recalculation
                // because SetLoadTrueEstimate reads the factor from PowerElectrical.
                PowerElectrical.AdditionalDemandFactor = value;

                SetLoadTrueEstimate();
            }
        }

        public double TotalDemandFactor
        {
            get => _totalDemandFactor;
            set
            {
                if (Math.Abs(_totalDemandFactor - value) < double.Epsilon) return;
                _totalDemandFactor = value;
                OnPropertyChanged(nameof(TotalDemandFactor));
            }
        }

        public ILoadClassification SelectedLoadClassification
        {
            get => _selectedLoadClassification;
            set
            {
                if (Equals(_selectedLoadClassification, value)) 
                    return;
                
                UpdateElectricalData(value);
            }
        }

        private void UpdateElectricalData(ILoadClassification value)
        {
            // Saved so that both the normal path and the catch restore the caller's lock state
            // rather than forcing it open.
            bool currentUpdateLockState = UpdateLock.Locked;
            
            try
            {
                UpdateLock.Lock();

                _selectedLoadClassification = value;
                OnPropertyChanged(nameof(SelectedLoadClassification));

                // value must not be null here. A changed demand factor already reruns the estimate
                // through DemandFactorValue.
                DemandFactor = value.DemandFactor;

                if (ElectricalElements == null)
                    return;

                // The classification assignments below run with the lock released.
                UpdateLock.Unlock();

                // The cast throws if an element is not IElectrical. The catch then restores the
                // lock and rethrows.
                foreach (var element in ElectricalElements)
                    ((IElectrical) element).PowerElectrical.LoadClassification = value;

                if (StartConfiguration.IsRevitMode)
                {
                    try
                    {
                        // The flag is read before ModifyParameters runs. If parameters were
                        // pending, the classification is assigned again afterwards, this time with
                        // the lock held. A FileLoadException or FileNotFoundException skips the
                        // rest of this step.
                        var anyModifyParameters =
                            RevitManager.DataUpdater.Updaters.ElectricalPowerElementUpdater.AnyModifyParameters;
                        RevitManager.DataUpdater.Updaters.ElectricalPowerElementUpdater.ModifyParameters();

                        UpdateLock.Lock();

                        if (anyModifyParameters)
                        {
                            foreach (var element in ElectricalElements)
                                ((IElectrical) element).PowerElectrical.LoadClassification = value;
                        }
                    }
                    catch (System.IO.FileLoadException)
                    {
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                }

                // Without a reference node, no child circuit is recalculated, but the parents
                // still are.
                var powerElectricals = PowerElectrical.ReferenceElectricalNode?.AllChildElectricalCircuits
                                       ?? new List<IElectricalCircuit>();

                foreach (var electrical in powerElectricals)
                {
                    SytaDorController.ElectricalCalculator.CalculateEstimateTrueLoad(((IElectrical) electrical).PowerElectrical);
                }

                SytaDorController.ElectricalCalculator.CalculateParentEstimateLoads(PowerElectrical);

                // Uses the estimate from before this update. SetLoadTrueEstimate then overwrites
                // both values.
                TotalDemandFactor = LoadTrueEstimate / LoadTrue;

                
                SetLoadTrueEstimate();

                // Restored before the locked property names are updated, so that step runs under
                // the caller's lock state.
                UpdateLock.SetLock(currentUpdateLockState);

                if (StartConfiguration.IsRevitMode)
                {
                    try
                    {
                        SytaDorController.UpdateController.UpdateLockedElementPropertyNames();
                    }
                    catch (System.IO.FileLoadException)
                    {
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                }
    }
            catch
            {
                // Restores the saved state even when the failure came while the lock was held,
                // then rethrows the same exception.
                UpdateLock.SetLock(currentUpdateLockState);
                throw;
            }
        }

        public IList<ILoadClassification> LoadClassifications { get; set; }

        public List<IElectricalElement> ElectricalElements
        {
            get => _electricalElements;
            set
            {
                _electricalElements = value;
                OnPropertyChanged(nameof(ElectricalElements));

                // The value must not be null because Sum runs on it. LoadTrue leaves out both
                // demand factors, so it is the base that TotalDemandFactor divides by.
                LoadTrue = value.Sum(n =>
                    n.PowerElectrical.ElementApparentLoad * n.PowerElectrical.ElementPowerFactor);
            }
        }

        public double LoadTrue
        {
            get => _loadTrue;
            set
            {
                _loadTrue = value;
                OnPropertyChanged(nameof(LoadTrue));
            }
        }

        public double LoadTrueEstimate
        {
            get => _loadTrueEstimate;
            set
            {
                _loadTrueEstimate = value;
                OnPropertyChanged(nameof(LoadTrueEstimate));
            }
        }
        
        /// <summary>
        /// Each read creates a new handler. SetLoadClassificationsView registers that view's apply
        /// action, so closing the main block later applies its edits.
        /// </summary>
        public ICommand OpenLoadClassificationCommand =>
            new CommandHandler
            {
                CanExecuteFunc = () => true,
                CommandAction = () =>
                {
                    try
                    {
                        ContentViewModel.SetLoadClassificationsView(SelectedLoadClassification);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            };
    }
}
