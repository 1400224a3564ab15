/*
 * Drives the settings screen for load classifications. Picking a classification loads its cable,
 * cable section, neutral flags and service type, and the user then fills an ordered list of
 * circuit-breaker variants, each with a current limit. Product choices go through the shared
 * devices table view model, whose selection callback is reassigned for a breaker, additional
 * device, auxiliary device or cable. The circuit devices view model shows the breaker of the
 * selected variant. Variant currents are kept ascending and within each breaker's rating, and the
 * breakers offered depend on neighbouring currents and the neutral flags. Three static lock flags,
 * held in using blocks, let setters skip prompts, re-validation and re-entrant calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.DeviceManager.ViewModels;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.Resources.View.Commands;

namespace DraneDex.UI.LoadClassificationsSettings.ViewModel
{
    /// <summary>
    /// Most state lives in the selected classification's settings object, and most setters write
    /// straight back into it, so a change on screen is a change to the stored classification.
    /// </summary>
    public class LoadClassificationSettingsViewModel : BaseViewModel
    {
        private IDeviceInstance _cableSetting;
        private ILoadClassification _selectedLoadClassification;
        private ILoadClassSettingVariant _selectedVariant;
        private IProductModel _cableProductModel;
        private ObservableCollection<double> _cableSections;
        private bool _isSelectedCable;
        /// <summary>
        /// These mirror the NeutralCore and BreakNeutral flags of the selected classification's
        /// settings, and BreakNeutral is only ever true while NeutralWire is true.
        /// </summary>
        private bool _breakNeutral, _neutralWire;
        private double _cableSection;
        private decimal _panelBorderThickness;

        public LoadClassificationSettingsViewModel()
        {
            // The electrical data is checked before ElectricalData.LoadClassifications is read;
            // the list is then sorted with numbers inside names compared as numbers.
            ElectricalConverter.CheckElectricalData();
            LoadClassifications = ElectricalData.LoadClassifications
                .OrderBy(n => n.Name, new StringWithNumbersComparer(true)).ToObservableCollection();
            // Going through the property setter loads the first classification's settings and
            // variants; with an empty list the value is null and nothing is loaded.
            SelectedLoadClassification = LoadClassifications.FirstOrDefault();
        }

        #region Properties

        /// <summary>
        /// Both helper view models are looked up on ViewModelController on every access rather than
        /// held in fields.
        /// </summary>
        private SettingDevicesTableViewModel DevicesTableViewModel => ViewModelController
            .SettingDevicesTableViewModel;

        private CircuitDevicesViewModel CircuitDevicesViewModel => ViewModelController
            .SettingCircuitDevicesViewModel;

        private IProductModel SelectedProductModel => DevicesTableViewModel.SelectedProductModel;

        /// <summary>
        /// First device of the product model highlighted in the devices table, used as the
        /// reference device when checking breaker compatibility.
        /// </summary>
        private IDevice FirstSelectedDevice => SelectedProductModel?.Devices.FirstOrDefault();

        public IDevicesManager DevicesManager => SytaDorController.DevicesManager;

        public ObservableCollection<ILoadClassification> LoadClassifications { get; set; }

        /// <summary>
        /// Everything derived here follows SelectedLoadClassification, so switching the
        /// classification also switches SettingVariants and CircuitBreakerSetting.
        /// </summary>
        public ILoadClassificationSettings LoadClassificationSettings => SelectedLoadClassification?.LoadClassificationSettings;

        public ObservableCollection<ILoadClassSettingVariant> SettingVariants =>
            LoadClassificationSettings?.LoadClassSettingVariants;

        public ICircuitBreakerSettingInstance CircuitBreakerSetting => SelectedVariant?.CircuitBreakerSettingInstance;

        public IPowerElectrical SelectedPowerElectrical
        {
            // Write-only: selecting a power element moves the screen to its classification, and an
            // element without one is ignored.
            set
            {
                if (value?.LoadClassification == null) return;
                SelectedLoadClassification = value.LoadClassification;
            }
        }

        public ILoadClassification SelectedLoadClassification
        {
            get => _selectedLoadClassification;
            set
            {
                // SettingVariants still returns the old classification's variants at this point,
                // so handlers must be removed before the field changes.
                if (SettingVariants != null)
                    foreach (var settingVariant in SettingVariants)
                        settingVariant.PropertyChanged -= VariantOnPropertyChanged;
                _selectedLoadClassification = value;
                // While this lock is held, the NeutralWire and BreakNeutral setters skip the RCCB
                // prompt and the breaker re-validation, and breaker selection skips the
                // compatibility checks.
                using (new ChangingSelectedLoadClassification())
                {
                    SetLoadClassificationSettings();
                    RefreshVariants();
                    // Assigning the stored value back through the setter trims it and raises the
                    // ServiceType and AllServiceTypes notifications.
                    ServiceType = SelectedLoadClassification?.LoadClassificationSettings?.ServiceType;
                }
                OnPropertyChanged(nameof(AllServiceTypes));
            }
        }

        private void SetLoadClassificationSettings()
        {
            if (SelectedLoadClassification?.LoadClassificationSettings == null) return;
            // A classification without a stored cable falls back to the first power cable model,
            // and the CableProductModel setter writes that fallback back into the settings.
            CableProductModel = SelectedLoadClassification.LoadClassificationSettings.PowerCable
                ?? DevicesManager.AllPowerCableProductModels.FirstOrDefault();
            CableSection = SelectedLoadClassification.LoadClassificationSettings.CableSection;
            NeutralWire = SelectedLoadClassification?.LoadClassificationSettings?.NeutralCore ?? false;
            // NeutralWire is set before BreakNeutral, and the NeutralWire setter already
            // re-derives BreakNeutral from the stored flag; this line applies the same rule again.
            BreakNeutral = NeutralWire && (SelectedLoadClassification?.LoadClassificationSettings?.BreakNeutral ?? false);
        }
        
        private void RefreshVariants()
        {
            // The index of the previously selected variant is kept so that the new classification
            // opens on a comparable variant.
            var selectedVariantIndex = SelectedVariant?.Index ?? 0;
            OnPropertyChanged(nameof(SelectedLoadClassification));

            // Variant 1 gets a breaker before selection so that at least the first variant always
            // has a model when any breaker models exist.
            SetFirstCircuitBreakerIfNull();

            if (SettingVariants == null) return;
            // Picks the last variant that has a breaker and an Index no higher than before.
            // Example: previous Index 2, breakers on Index 0 and 1, so Index 1 is chosen; with no
            // match the first variant is used.
            SelectedVariant = SettingVariants.Where(n => n.CircuitBreakerModel != null).LastOrDefault(n => n.Index <= selectedVariantIndex)
                ?? SettingVariants.FirstOrDefault();
            // Handlers are added on every refresh. The classification setter removes those of the
            // previous classification first, so each variant holds one subscription.
            foreach (var settingVariant in SettingVariants)
            {
                settingVariant.PropertyChanged += VariantOnPropertyChanged;
            }
            RefreshSettingVariantsEnabled();
        }

        private void VariantOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(!(sender is ILoadClassSettingVariant settingVariant)) return;

            // Only a change of VariantCurrent is handled; other property changes of a variant are
            // ignored.
            switch (e.PropertyName)
            {
                case "VariantCurrent":
                    CheckNewCurrent(settingVariant);
                    break;
            }
        }

        private void CheckNewCurrent(ILoadClassSettingVariant settingVariant)
        {
            // The lock is set below while the clamped value is written back, so the change event
            // raised by that write does not clamp again.
            if (LockVariantCurrent.Locked) return;
            var variantIndex = SettingVariants.IndexOf(settingVariant);
            var currentValue = settingVariant.VariantCurrent;
            var ratedCurrent = GetMaxCurrent(settingVariant.CircuitBreakerModel);
            // Despite the names, afterCurrent is the previous variant's current (lower bound, 0
            // for the first) and beforeCurrent the next one's (upper bound, infinity for the
            // last).
            var afterCurrent = variantIndex > 0 ? SettingVariants[variantIndex - 1].VariantCurrent : 0;
            var beforeCurrent = variantIndex < SettingVariants.Count - 1 ? SettingVariants[variantIndex + 1].VariantCurrent : double.PositiveInfinity;
            // Clamps run in this order, so the upper neighbour wins when bounds conflict. Example:
            // previous 16, next 32, rating 25: entering 40 gives 25 and entering 10 gives 16.
            if (currentValue > ratedCurrent) currentValue = ratedCurrent;
            if (currentValue < afterCurrent) currentValue = afterCurrent;
            if (currentValue > beforeCurrent) currentValue = beforeCurrent;

            using (new LockVariantCurrent())
            {
                settingVariant.VariantCurrent = currentValue;
            }
            // The breaker list is rebuilt for SelectedVariant, since its allowed current range
            // depends on its neighbours' currents.
            SetCircuitBreakerProductModels();
        }

        private void SetFirstCircuitBreakerIfNull()
        {
            var variant1 = LoadClassificationSettings?.LoadClassSettingVariant1;
            // Only fills an empty variant 1; an existing breaker is kept.
            if (variant1 == null || variant1.CircuitBreakerModel != null) return;
            var productModel = DevicesManager.AllCircuitBreakerProductModels.FirstOrDefault();
            SetCircuitBreaker(variant1, productModel);
        }

        private void RefreshSettingVariantsEnabled()
        {
            // Variant i is editable only when variant i-1 has a breaker, so breakers are filled in
            // order. Example: breakers on variants 0 and 1 enable 0, 1 and 2 but not 3.
            for (var i = 0; i < SettingVariants.Count; i++)
            {
                var settingVariant = SettingVariants[i];
                var nextSettingVariant = i > 0 ? SettingVariants[i - 1] : null;
                settingVariant.IsEnabled = i == 0 || nextSettingVariant?.CircuitBreakerModel != null;
            }
        }

        public ILoadClassSettingVariant SelectedVariant
        {
            get => _selectedVariant;
            set
            {
                try
                {
                    // Null is ignored and leaves the previous variant selected; the return inside
                    // try still skips the notification.
                    if (value == null) return;
                    // The field is stored first because every call below reads SelectedVariant
                    // rather than value.
                    _selectedVariant = value;
                    CancelSelections();
                    SetCircuitBreakerProductModels();
                    // Table picks from now on replace this variant's breaker.
                    DevicesTableViewModel.SelectProductModelAction = SelectCircuitBreakerProductModel;
                    RefreshCircuitBreakerView();

                    CircuitDevicesViewModel.IsSelectedCircuitBreaker = true;
                    CircuitDevicesViewModel.CircuitBreakerInstance = SelectedVariant.CircuitBreakerSettingInstance;
                    // An empty variant opens straight into adding a breaker instead of showing an
                    // empty selection.
                    if (SelectedVariant.CircuitBreakerModel == null)
                    {
                        CircuitDevicesViewModel.CancelSelections();
                        CircuitDevicesViewModel.IsSelectedAddPowerDeviceButton = true;
                        ViewModelController.SettingDevicesManagerViewModel.AddCircuitBreaker();
                    }
                        
                    OnPropertyChanged(nameof(SelectedVariant));
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
            }
        }

        public void SetCircuitBreakerProductModels()
        {
            DevicesTableViewModel.ProductModels = GetCircuitBreakerProductModels(SelectedVariant);
            DevicesTableViewModel.SetProductModel(SelectedVariant.CircuitBreakerModel);
        }

        /// <summary>
        /// Offers breakers whose ratings fit between the neighbouring variants' currents and whose
        /// poles suit the neutral flags.
        /// </summary>
        private ObservableCollection<IProductModel> GetCircuitBreakerProductModels(ILoadClassSettingVariant settingVariant)
        {
            var variantIndex = SettingVariants.IndexOf(settingVariant);
            // The lower bound is the previous variant's current (0 for the first), the upper bound
            // the next one's (infinity for the last).
            var minCurrent = variantIndex > 0 ? SettingVariants[variantIndex - 1].VariantCurrent : 0;
            var maxCurrent = variantIndex < SettingVariants.Count - 1 ? SettingVariants[variantIndex + 1].VariantCurrent : double.PositiveInfinity;
            // A previous variant with an infinite current, as left by DeleteCircuitBreaker, turns
            // the current filter off. Otherwise a model needs some disconnector rated above the
            // lower bound and all rated below the upper. Example: bounds 16 and 40 admit ratings
            // 20, 25 or 32; a model with no disconnector fails the Any test.
            var productModels = !double.IsPositiveInfinity(minCurrent)
                ? DevicesManager?.AllCircuitBreakerProductModels
                .Where(n => n.Devices.OfType<SwitchDisconnector>()
                .Any(cb => cb.RatedCurrent > minCurrent) && n.Devices.OfType<SwitchDisconnector>()
                .All(cb => cb.RatedCurrent < maxCurrent)).ToList()
                : DevicesManager?.AllCircuitBreakerProductModels;
            // The pole string of each model's first disconnector is used: unless the neutral is
            // broken, 2P1d and 4P3d models are dropped, except residual current breakers while a
            // neutral wire exists.
            return productModels?.Select(n => new
            {
                ProductModel = n,
                Poles = n.Devices.OfType<SwitchDisconnector>().FirstOrDefault()?.Poles
            }).Where(n => BreakNeutral || 
                          (NeutralWire && n.ProductModel.DeviceInheritanceInterface(typeof(IResidualCurrentCircuitBreaker))) 
                          || (!n.Poles.Equals("2P1d") && !n.Poles.Equals("4P3d")))
            .Select(n => n.ProductModel).ToObservableCollection() ?? new ObservableCollection<IProductModel>();
        }

        public void SelectCircuitBreakerProductModel(IProductModel productModel)
        {
            // FirstSelectedDevice must exist because the compatibility checks below compare
            // against it.
            if (SelectedVariant == null || FirstSelectedDevice == null || productModel == null) return;
            // During a classification switch the checks are skipped, since the breaker is being
            // restored rather than chosen.
            if (!ChangingSelectedLoadClassification.Locked)
            {
                // The pick is refused when the devices manager reports incompatible auxiliary
                // devices or a duplicate residual device for the chosen model.
                if (DevicesManager.ExistIncompatibleAuxiliaryDevices(FirstSelectedDevice, CircuitBreakerSetting.AuxiliaryDevices)) return;
                if (DevicesManager.ExistDuplicateResidualDevice(FirstSelectedDevice, CircuitBreakerSetting.AdditionalDevices, true)) return;
            }
            SetCircuitBreaker(SelectedVariant, productModel);
        }

        private void SetCircuitBreaker(ILoadClassSettingVariant settingVariant, IProductModel circuitBreakerProductModel)
        {
            // While this lock is held, SetCircuitBreaker, SelectAdditionalProductModel and
            // SelectAuxiliaryDevice return at once, so a table callback triggered by the updates
            // below does nothing.
            if (LockSetProductModel.Locked) return;
            using (new LockSetProductModel())
            {
                settingVariant.SetCircuitBreakerModel(circuitBreakerProductModel, BreakNeutral);
                // The variant current is reset to the largest actual current of the new model, or
                // infinity when there is no model or it has no electrical devices.
                settingVariant.VariantCurrent = GetMaxCurrent(circuitBreakerProductModel);
                RefreshCircuitBreakerView();
                RefreshSettingVariantsEnabled();
                // The table highlights SelectedVariant's breaker, which is not always the variant
                // just changed, for example during re-validation of all variants.
                DevicesTableViewModel.SetProductModel(SelectedVariant?.CircuitBreakerModel);
                CircuitDevicesViewModel.IsSelectedCircuitBreaker = true;
            }
        }

        private void RefreshCircuitBreakerView(ILoadClassSettingVariant settingVariant = null)
        {
            CircuitDevicesViewModel.CircuitBreakerInstance = (settingVariant ?? SelectedVariant)?.CircuitBreakerSettingInstance;
        }

        public void DeleteCircuitBreaker()
        {
            // Clears breakers from the last variant down to the selected one, so no gap is left.
            // Example: four variants with index 1 selected clears 3, 2 and 1. Variant 0 is never
            // cleared, and a selection not in the list clears all but variant 0.
            for (var i = SettingVariants.Count - 1; i >= SettingVariants.IndexOf(SelectedVariant); i--)
            {
                if(i == 0) continue;
                var settingVariant = SettingVariants[i];
                settingVariant.SetCircuitBreakerModel(null, BreakNeutral);
                // An infinite current marks the variant as empty and, as the previous variant,
                // turns off the current filter for the next one.
                settingVariant.VariantCurrent = double.PositiveInfinity;
                RefreshCircuitBreakerView(settingVariant);
            }
            RefreshSettingVariantsEnabled();
        }

        /// <summary>
        /// Table picks from now on add or replace an additional device on the selected variant's
        /// breaker.
        /// </summary>
        public void SetAdditionalProductModels(IDeviceInstance selectedDevice = null)
        {
            DevicesTableViewModel.ProductModels = GetAdditionalProductModels(SelectedVariant, selectedDevice, 
                false);
            DevicesTableViewModel.SelectProductModelAction = SelectAdditionalProductModel;
        }

        /// <summary>
        /// The valid models come from the devices manager; residual current breakers are offered
        /// only while a neutral wire exists.
        /// </summary>
        private ObservableCollection<IProductModel> GetAdditionalProductModels(ILoadClassSettingVariant selectedVariant, IDeviceInstance selectedDevice, bool isPanel)
        {
            var productModels = DevicesManager.GetValidAdditionalDeviceModels(selectedVariant.CircuitBreakerSettingInstance.Device,
                selectedVariant.CircuitBreakerSettingInstance.AdditionalDevices, selectedDevice, isPanel);
            return productModels.Where(n => NeutralWire || !n.DeviceInheritanceInterface(typeof(IResidualCurrentCircuitBreaker)))
                .ToObservableCollection();
        }

        public void SetAuxiliaryProductModels(IDeviceInstance selectedDevice = null)
        {
            DevicesTableViewModel.ProductModels = GetAuxiliaryProductModels(SelectedVariant, selectedDevice);
            // Auxiliary devices are picked at device level, so the device action is set rather
            // than the product model action.
            DevicesTableViewModel.SelectDeviceAction = SelectAuxiliaryDevice;
        }

        private ObservableCollection<IProductModel> GetAuxiliaryProductModels(ILoadClassSettingVariant selectedVariant, IDeviceInstance selectedDevice)
        {
            var productModels = DevicesManager.GetValidAuxiliaryDeviceModels(selectedVariant.CircuitBreakerSettingInstance.Device,
                selectedVariant.CircuitBreakerSettingInstance.AuxiliaryDevices, selectedDevice);
            return productModels.ToObservableCollection();
        }

        /// <summary>
        /// Only the first device of the chosen model is used.
        /// </summary>
        private void SelectAdditionalProductModel(IProductModel productModel)
        {
            if (LockSetProductModel.Locked) return;
            using (new LockSetProductModel())
            {
                var device = productModel.Devices.FirstOrDefault();
                // With no additional device selected a new one is added; otherwise the selected
                // one is replaced.
                var newDevice = CircuitDevicesViewModel.SelectedCircuitBreakerAdditionalDevice == null
                    ? DevicesManager.AddAdditionalDeviceInstance(SelectedVariant.CircuitBreakerSettingInstance, device)
                    : DevicesManager.ReplaceSelectedAdditionalDevice(SelectedVariant.CircuitBreakerSettingInstance,
                        CircuitDevicesViewModel.SelectedCircuitBreakerAdditionalDevice, device);
                CircuitDevicesViewModel.RefreshAdditionalDevices();
                CircuitDevicesViewModel.SelectedCircuitBreakerAdditionalDevice = newDevice;
                // The add-device button stays selected only when the add or replace returned a
                // device.
                CircuitDevicesViewModel.IsSelectedAddPowerDeviceButton = CircuitDevicesViewModel.SelectedCircuitBreakerAdditionalDevice != null;

            }
        }

        private void SelectAuxiliaryDevice(IDevice newDevice)
        {
            if (LockSetProductModel.Locked) return;
            using (new LockSetProductModel())
            {
                // Same add-or-replace rule as for additional devices, keyed on the selected
                // auxiliary device.
                var addDevice = CircuitDevicesViewModel.SelectedAuxiliaryDevice == null
                    ? DevicesManager.AddAuxiliaryDeviceInstance(SelectedVariant.CircuitBreakerSettingInstance, newDevice)
                    : DevicesManager.ReplaceSelectedAuxiliaryDevice(SelectedVariant.CircuitBreakerSettingInstance,
                        CircuitDevicesViewModel.SelectedAuxiliaryDevice, newDevice);
                CircuitDevicesViewModel.RefreshAuxiliaryDevices();
                CircuitDevicesViewModel.SelectedAuxiliaryDevice = addDevice;
            }
        }

        public void PickDeviceInstance(IDeviceInstance deviceInstance)
        {
            // Cases are tried in order, so a device matching more than one interface is handled by
            // the first; other device types change nothing.
            switch (deviceInstance.Device)
            {
                case IAdditionalDevice _:
                    SetAdditionalProductModels(deviceInstance);
                    DevicesTableViewModel.SetProductModel(deviceInstance.ProductModel);
                    break;
                case IAuxiliaryDevice _:
                    SetAuxiliaryProductModels(deviceInstance);
                    DevicesTableViewModel.SetDevice(deviceInstance.Device);
                    break;
                case ISwitchDisconnector _:
                    SetCircuitBreakerProductModels();
                    DevicesTableViewModel.SelectProductModelAction = SelectCircuitBreakerProductModel;
                    break;
            }
        }

        public IProductModel CableProductModel
        {
            get => _cableProductModel;
            set
            {
                // The field is stored even without settings, but the write-back, cable instance,
                // section list and notification happen only when settings exist.
                _cableProductModel = value;
                if (SelectedLoadClassification?.LoadClassificationSettings == null) return;
                SelectedLoadClassification.LoadClassificationSettings.PowerCable = value;
                var cableDevice = CableProductModel?.Devices.FirstOrDefault();
                // A fresh instance of the model's first device is created with that device's Id
                // for display.
                CableSetting = cableDevice?.CreateDeviceInstance(cableDevice.Id);
                // Sections are the distinct core sections of the model's cable devices, or empty
                // when no model is set.
                CableSections = new ObservableCollection<double>(CableProductModel?.Devices.OfType<ICable>()
                    .Select(n => n.SectionCore).Distinct() ?? new List<double>());
                OnPropertyChanged(nameof(CableProductModel));
            }
        }

        public IDeviceInstance CableSetting
        {
            get => _cableSetting;
            set
            {
                _cableSetting = value;
                OnPropertyChanged(nameof(CableSetting));
            }
        }

        public ObservableCollection<double> CableSections
        {
            get => _cableSections;
            set
            {
                _cableSections = value;
                OnPropertyChanged(nameof(CableSections));
            }
        }

        public bool IsSelectedCable
        {
            get => _isSelectedCable;
            set
            {
                _isSelectedCable = value;
                OnPropertyChanged(nameof(IsSelectedCable));
            }
        }

        public double CableSection
        {
            get => _cableSection;
            set
            {
                _cableSection = value;
                if (SelectedLoadClassification?.LoadClassificationSettings == null) return;
                SelectedLoadClassification.LoadClassificationSettings.CableSection = _cableSection;
                OnPropertyChanged(nameof(CableSection));
            }
        }

        /// <summary>
        /// A new command object is built on every read of the property.
        /// </summary>
        public ICommand PickCableCommand => new CommandHandler
        {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
                try
                {
                    // Other selections are cleared before the cable is marked as the item being
                    // picked.
                    CancelSelections();
                    IsSelectedCable = true;
                    PickCable();
                }
                catch(Exception e)
                {
                    Logger.Error(e);
                }
            }
        };

        private void PickCable()
        {
            // A table pick now becomes the classification's cable through the CableProductModel
            // setter.
            DevicesTableViewModel.SelectProductModelAction = productModel => { CableProductModel = productModel; };
            DevicesTableViewModel.SetPowerCableProductModels();
            DevicesTableViewModel.SetProductModel(CableSetting?.ProductModel);
        }

        public bool BreakNeutral
        {
            get => _breakNeutral;
            set
            {
                _breakNeutral = value;
                if (SelectedLoadClassification?.LoadClassificationSettings==null) return;
                SelectedLoadClassification.LoadClassificationSettings.BreakNeutral = _breakNeutral;
                OnPropertyChanged(nameof(BreakNeutral));
                // Outside a classification switch, every configured breaker is re-checked against
                // the new neutral setting.
                if (ChangingSelectedLoadClassification.Locked) return;
                CheckDevicesBreakingNeutralWire();
            }
        }

        public bool NeutralWire
        {
            get => _neutralWire;
            set
            {
                // While the neutral is currently on, the user is asked about removing residual
                // current devices; declining leaves the value and settings untouched.
                if (!ChangingSelectedLoadClassification.Locked 
                    && _neutralWire && CancelDeleteResidualCurrentDevices()) return;
                _neutralWire = value;
                if (SelectedLoadClassification == null) return;
                // BreakNeutral is re-derived from the stored flag. Switching the neutral off also
                // clears the stored flag, which the breaker selection reads, so switching it on
                // again leaves the neutral unbroken.
                BreakNeutral = _neutralWire && SelectedLoadClassification.LoadClassificationSettings.BreakNeutral;
                SelectedLoadClassification.LoadClassificationSettings.NeutralCore = _neutralWire;
                OnPropertyChanged(nameof(NeutralWire));
                if (ChangingSelectedLoadClassification.Locked) return;
                // Runs the re-check again with NeutralCore stored; the BreakNeutral assignment
                // above may already have run it once.
                CheckDevicesBreakingNeutralWire();
            }
        }

        private void CheckDevicesBreakingNeutralWire()
        {
            if (ChangingSelectedLoadClassification.Locked) return;
            // For each variant with a breaker, the current model is kept if still allowed, else
            // the first allowed model is used. With none allowed null is applied and the current
            // becomes infinity. The breaker is set again in every case, which also reapplies
            // BreakNeutral and resets the variant current.
            foreach (var settingVariant in SettingVariants)
            {
                if (settingVariant.CircuitBreakerModel == null) continue;
                var productModels = GetCircuitBreakerProductModels(settingVariant);
                var productModel = GetValidProductModel(productModels, settingVariant.CircuitBreakerModel);
                SetCircuitBreaker(settingVariant, productModel);
            }
        }

        private static IProductModel GetValidProductModel(IList<IProductModel> productModels, IProductModel productModel)
        {
            // Falls back to the first entry, or null for a null or empty list, when the given
            // model is missing or not allowed.
            return productModel != null && productModels != null && productModels.Contains(productModel)
                ? productModel : productModels?.FirstOrDefault();
        }

        private bool CancelDeleteResidualCurrentDevices()
        {
            // A variant qualifies when its breaker device is a residual current breaker, or its
            // additional settings contain one; the second test is also true when
            // AdditionalDeviceSettings is null, since null != true.
            foreach (var settingVariant in SettingVariants
                .Where(settingVariant => settingVariant?.CircuitBreakerSettingInstance.Device is IResidualCurrentCircuitBreaker ||
                                         settingVariant?.AdditionalDeviceSettings?.All
                                               (n => !(n.Device is IResidualCurrentCircuitBreaker)) != true))
            {
                // One question per qualifying variant; Yes removes only the residual current
                // additional settings of that variant, not its breaker.
                var messageResult = MessageBox.Show(DialogTexts.QuestionRCCBWillBeRemoved, "",
                    MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (messageResult == MessageBoxResult.Yes)
                    DeleteRccbDevices(settingVariant);
                else return true;
            }

            return false;
        }

        private static void DeleteRccbDevices(ILoadClassSettingVariant settingVariant)
        {
            // A separate list is taken first so that removing items does not change the sequence
            // being read.
            var residualCurrentDevices = settingVariant?.AdditionalDeviceSettings?.Where
                (n => n.Device is IResidualCurrentCircuitBreaker)?.ToList() ?? new List<IDeviceSettingInstance>();
            while (residualCurrentDevices.Any())
            {
                var deviceSetting = residualCurrentDevices.First();
                residualCurrentDevices.RemoveAt(0);
                settingVariant?.AdditionalDeviceSettings?.Remove(deviceSetting);
            }
        }

        public void CancelSelections()
        {
            // Clears the circuit device selections and the cable selection together, so at most
            // one of them is being picked.
            ViewModelController.SettingCircuitDevicesViewModel.CancelSelections();
            IsSelectedCable = false;
        }

        private static double GetMaxCurrent(IProductModel circuitBreakerModel)
        {
            var devices = circuitBreakerModel?.Devices.OfType<IElectricalDevice>().ToList();
            // Example: electrical devices with actual currents 16, 20 and 25 give 25.
            return devices != null && devices.Any() ? devices.Max(n => n.ActualCurrent)  : double.PositiveInfinity;
        }

        /// <summary>
        /// Each lock is a single static flag shared by every instance of this view model, and
        /// disposing any holder clears it; it is a plain flag, not a counter.
        /// </summary>
        private class ChangingSelectedLoadClassification : IDisposable
        {
            public ChangingSelectedLoadClassification() => Locked = true;
            public void Dispose() => Locked = false;
            public static bool Locked { get; private set; }

        }

        private class LockSetProductModel : IDisposable
        {
            public LockSetProductModel() => Locked = true;
            public void Dispose() => Locked = false;
            public static bool Locked { get; private set; }
        }

        private class LockVariantCurrent : IDisposable
        {
            public LockVariantCurrent() => Locked = true;
            public void Dispose() => Locked = false;
            public static bool Locked { get; private set; }
        }

        public decimal PanelBorderThickness
        {
            get => _panelBorderThickness;
            set
            {
                _panelBorderThickness = value;
                OnPropertyChanged(nameof(PanelBorderThickness));
            }
        }

        /// <summary>
        /// Combines the cable routing service types with those of all classifications, dropping
        /// duplicates and sorting numbers inside names as numbers; a classification without
        /// settings adds null. A new list is built on each read.
        /// </summary>
        public List<string> AllServiceTypes => SytaDorController.CableRoutingController.ServiceTypes
                .Union(LoadClassifications.Select(n => n.LoadClassificationSettings?.ServiceType))
                .OrderBy(n => n, new StringWithNumbersComparer(true)).ToList();

        public string ServiceType
        {
            get => SelectedLoadClassification?.LoadClassificationSettings?.ServiceType;
            set
            {
                // Values are stored trimmed, and the list of all types is refreshed because this
                // value is part of it.
                if (SelectedLoadClassification?.LoadClassificationSettings == null) return;
                SelectedLoadClassification.LoadClassificationSettings.ServiceType 
                    = value?.Trim();
                OnPropertyChanged(nameof(ServiceType));
                OnPropertyChanged(nameof(AllServiceTypes));
            }
        }

        public ICommand ServiceTypeEnterCommand => ControlCommands.ControlApplyCommand;

        #endregion
    }
}
