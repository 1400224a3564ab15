/*
 * Backs a WPF picker in which the user chooses a product model from a list box and then a concrete
 * device of that model from a data grid. A Set… method loads product models from the shared
 * devices manager into ProductModels. Selecting a model fills Devices from that model's devices,
 * or from the subset returned by GetValidDevicesFunc when both show-only-valid flags are set, and
 * rebuilds the grid columns to fit the first device's runtime type. User selections are reported
 * through SelectProductModelAction or SelectDeviceAction. SetProductModel and SetDevice select in
 * code under static lock flags that suppress the matching callback.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.UI.ValueConverters;

namespace DraneDex.UI.DeviceManager.ViewModels
{
    /// <summary>
    /// ViewModel für DevicesTable
    /// </summary>
    public abstract class AbstractDevicesTableViewModel : BaseViewModel
    {
        #region "Fields & Constructors"
        /// <summary>
        /// Binding paths that reach into nested objects of a device row. The header is still looked
        /// up by the plain property name, so a column can show a header keyed "Poles" while it
        /// binds "Poles.Value".
        /// </summary>
        private static readonly string ProductPartNr = "Product.PartNr";
        private static readonly string ProductName = "Product.Name";
        private static readonly string ProductUrl = "Product.Url";
        private static readonly string PolesValue = "Poles.Value";
        private static readonly string CurveValue = "Curve.Name";

        private IProductModel _selectedProductModel;
        private ObservableCollection<IProductModel> _productModels;

        /// <summary>
        /// Both lists are filled only by SetProductModels. ShowOnlyValidDevices picks between them,
        /// so the other Set… methods, which assign ProductModels directly, are not kept when the
        /// flag is toggled.
        /// </summary>
        private ObservableCollection<IProductModel> _allProductModels;
        private ObservableCollection<IProductModel> _validProductModels;

        private IEnumerable _devices;
        /// <summary>
        /// Rebuilt whenever SelectedProductModel is set: _allDevices from the model's own devices,
        /// _validDevices from GetValidDevicesFunc. _validDevices is null while no function is
        /// assigned.
        /// </summary>
        private IEnumerable _allDevices;
        private IEnumerable _validDevices;

        private IDevice _selectedDevice;
        private bool _showOnlyValidDevices;
        private bool _showOnlyValidVisibility;

        /// <summary>
        /// At most one of the two callbacks is non-null, because each setter clears the other one.
        /// </summary>
        private Action<IProductModel> _selectProductModelAction;
        private Action<IDevice> _selectDeviceAction;

        protected AbstractDevicesTableViewModel()
        {
            // Runs the ShowOnlyValidDevices setter during construction. At that point both product
            // model lists are still null, so ProductModels becomes null and Devices becomes an
            // empty collection. No columns are built because DataGrid is not yet assigned.
            ShowOnlyValidDevices = true;
        }
        #endregion

        #region "Properties"

        public Action<IProductModel> SelectProductModelAction
        {
            get => _selectProductModelAction;
            set
            {
                _selectProductModelAction = value;
                // Clearing the other callback goes through the SelectDeviceAction setter. It is
                // given null there, so it does not clear this one again; it only raises its change
                // notification.
                if (value != null)
                    SelectDeviceAction = null;
            }
        }

        public Action<IDevice> SelectDeviceAction
        {
            get => _selectDeviceAction;
            set
            {
                _selectDeviceAction = value;
                if (value != null)
                    SelectProductModelAction = null;

                // Only this callback raises a change notification. It also does so when it is
                // cleared from the SelectProductModelAction setter.
                OnPropertyChanged(nameof(SelectDeviceAction));
            }
        }

        /// <summary>
        /// Receives the selected model, possibly null, and returns the devices shown when filtering
        /// is active. While it is unassigned, the filtered view has no item source.
        /// </summary>
        public Func<IProductModel, IEnumerable> GetValidDevicesFunc { get; set; }

        /// <summary>
        /// Supplied by the view. CreateColumns does nothing while it is null, but a non-null
        /// SelectedDevice calls ScrollIntoView on it without a check.
        /// </summary>
        public DataGrid DataGrid { get; set; }

        public ListBox ListBox { get; set; }

        /// <summary>
        /// When true, CreateColumns collapses the grid and adds no columns, so only a product model
        /// can be picked.
        /// </summary>
        public bool SelectOnlyProductModel { get; set; }

        public ObservableCollection<IProductModel> ProductModels
        {
            get => _productModels;
            set
            {
                _productModels = value;
                // The selection is cleared under the product-model lock, so replacing the list
                // does not report a null selection through SelectProductModelAction.
                using (new LockSelectNewProductModel())
                {
                    SelectedProductModel = null;
                }
                OnPropertyChanged(nameof(ProductModels));
                OnPropertyChanged(nameof(SelectedProductModel));
            }
        }

        public IProductModel SelectedProductModel
        {
            get => _selectedProductModel;
            set
            {
                try
                {
                    _selectedProductModel = value;
                    if (SelectedProductModel != null)
                        ListBox?.ScrollIntoView(SelectedProductModel);

                    // A null model yields an empty collection rather than null, so the unfiltered
                    // view always has an item source after this setter runs.
                    _allDevices = SelectedProductModel?.Devices.ToObservableCollection() ?? new ObservableCollection<IDevice>();
                    _validDevices = GetValidDevicesFunc?.Invoke(SelectedProductModel);
                    // Devices is replaced before the callback and before the columns are rebuilt,
                    // so both see the device list of the new model.
                    Devices = GetDevices();

                    // The callback is skipped while SetProductModel, or the ProductModels setter,
                    // holds the lock. SetDevice holds only the device lock, so a model selected
                    // through it is still reported.
                    if (LockSelectNewProductModel.IsUnlocked)
                        SelectProductModelAction?.Invoke(SelectedProductModel);
                    // This can throw for a device type without columns. The catch below then logs
                    // it: the selection and Devices are already updated, but this property's
                    // change notification is not raised.
                    CreateColumns();

                    OnPropertyChanged(nameof(SelectedProductModel));
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }



        /// <summary>
        /// Filtering applies only when both flags are true. For example, if ShowOnlyValidVisibility
        /// is false, all devices are shown even though ShowOnlyValidDevices defaults to true.
        /// </summary>
        private IEnumerable GetDevices() =>
            ShowOnlyValidVisibility && ShowOnlyValidDevices ? _validDevices : _allDevices;

        private ObservableCollection<IProductModel> GetProductModels() =>
            ShowOnlyValidVisibility && ShowOnlyValidDevices ? _validProductModels : _allProductModels;

        /// <summary>
        /// Setting the list also notifies SelectedDevice, so the grid re-reads the selection
        /// against its new item source.
        /// </summary>
        public IEnumerable Devices
        {
            get => _devices;
            set
            {
                _devices = value;
                OnPropertyChanged(nameof(Devices));
                OnPropertyChanged(nameof(SelectedDevice));
            }
        }

        public IDevice SelectedDevice
        {
            get => _selectedDevice;
            set
            {
                try
                {
                    _selectedDevice = value;
                    // The notification is raised before the null check, so clearing the selection
                    // is still published to the view.
                    OnPropertyChanged(nameof(SelectedDevice));
                    if (SelectedDevice == null)
                        return;
                    // If no DataGrid has been assigned, this throws. The exception is logged by
                    // the catch below, and the callback is then skipped.
                    DataGrid.ScrollIntoView(SelectedDevice);
                    // Skipped while SetDevice holds the device lock, so only selections made in
                    // the grid reach SelectDeviceAction.
                    if (LockSelectNewDevice.IsUnlocked)
                        SelectDeviceAction?.Invoke(SelectedDevice);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// The flag is static, so it is shared by every table view model while held. Dispose sets
        /// it to false outright rather than counting, so when two locks are nested the inner one
        /// ends the lock.
        /// </summary>
        private class LockSelectNewProductModel : IDisposable
        {

            /// <summary>
            /// Only the constructor and Dispose change the flag, which keeps the using block as the
            /// one way to set it.
            /// </summary>
            internal static bool IsLocked { get; private set; }

            internal static bool IsUnlocked => !IsLocked;

            internal LockSelectNewProductModel()
            {
                IsLocked = true;
            }

            public void Dispose() => IsLocked = false;

        }

        private class LockSelectNewDevice : IDisposable
        {

            /// <summary>
            /// Unlike the product-model lock, this setter is not private, but only the constructor
            /// and Dispose assign it here.
            /// </summary>
            internal static bool IsLocked { get; set; }

            internal static bool IsUnlocked => !IsLocked;

            internal LockSelectNewDevice()
            {
                IsLocked = true;
            }

            public void Dispose() => IsLocked = false;

        }

        public void SetProductModel(IProductModel productModel)
        {
            // A null model is ignored, so SetProductModel cannot be used to clear the selection;
            // assigning ProductModels or SelectedProductModel clears it.
            if (productModel == null)
                return;
            using (new LockSelectNewProductModel())
            {
                SelectedProductModel = productModel;
            }
        }

        /// <summary>
        /// currentDevice must not be null, since its ProductModel is read without a check. Every
        /// caller shown here checks for null first.
        /// </summary>
        public void SetDevice(IDevice currentDevice)
        {
            using (new LockSelectNewDevice())
            {
                // The model is set first because its setter replaces Devices. The device is then
                // selected within the new list, and only SelectDeviceAction is suppressed.
                SelectedProductModel = currentDevice.ProductModel;
                SelectedDevice = currentDevice;
            }
        }

        public bool ShowOnlyValidDevices
        {
            get => _showOnlyValidDevices;
            set
            {
                _showOnlyValidDevices = value;
                OnPropertyChanged(nameof(ShowOnlyValidDevices));

                // The current model is remembered because assigning ProductModels below clears the
                // selection.
                IProductModel productModel = null;
                if (SelectedProductModel != null)
                    productModel = SelectedProductModel;
                
                // The list switches between the two lists built by SetProductModels. The
                // remembered model is restored afterwards even if it is not in the filtered list.
                // That restore is not locked, so SelectProductModelAction fires for it.
                ProductModels = GetProductModels();

                if (productModel != null)
                    SelectedProductModel = productModel;

                // Refreshes the device view for the new flag value even when no model was
                // selected.
                Devices = GetDevices();
            }
        }

        /// <summary>
        /// Only stores the value and notifies. The lists already shown are not refiltered until
        /// ShowOnlyValidDevices or a selection next calls GetDevices or GetProductModels.
        /// </summary>
        public bool ShowOnlyValidVisibility
        {
            get => _showOnlyValidVisibility;
            set
            {
                _showOnlyValidVisibility = value;
                OnPropertyChanged(nameof(ShowOnlyValidVisibility));
            }
        }

        #endregion "Properties"

        #region SetProductModels

        /// <summary>
        /// A static pass-through to the controller's manager. Every instance of this view model
        /// reads the same manager.
        /// </summary>
        public static IDevicesManager DevicesManager => SytaDorController.DevicesManager;

        public void SetProductModels(SelectMode selectMode, IPowerElectrical powerElectrical,
            IDevice currentDevice = null)
        {
            _allProductModels = DevicesManager.GetProductModels(selectMode).ToObservableCollection();
            // A model counts as valid when the manager returns at least one IDevice for it and the
            // given electrical element. For example, a model whose valid list contains no IDevice
            // items is left out even though it has devices.
            _validProductModels = _allProductModels.Where(n =>
                DevicesManager.GetValidDevices(powerElectrical, n).OfType<IDevice>().Any()).ToObservableCollection();
            // Which of the two lists is shown is decided by the current flags. After that, an
            // existing device, if given, is selected together with its model.
            ProductModels = GetProductModels();
            if (currentDevice != null)
                SetDevice(currentDevice);
        }

        public void SetAdditionalPowerProductModels(
            ISwitchDisconnector circuitBreaker,
            ICollection<IDeviceInstance> additionalPowerDevices,
            IDeviceInstance currentDeviceInstance, bool isPanel)
        {
            // These models are assigned directly and bypass the all and valid lists, so later
            // toggling of ShowOnlyValidDevices replaces them.
            ProductModels = DevicesManager.GetValidAdditionalDeviceModels(
                circuitBreaker, additionalPowerDevices,
                currentDeviceInstance, isPanel).ToObservableCollection();
            if (currentDeviceInstance != null)
                SetDevice(currentDeviceInstance.Device);
        }

        public void SetAuxiliaryProductModels(
            IDeviceInstance circuitBreakerInstance,
            IDeviceInstance currentDeviceInstance)
        {
            // Like the additional-power variant, this preselects the current instance's device
            // when there is one.
            ProductModels = DevicesManager.GetValidAuxiliaryDeviceModels(
                circuitBreakerInstance, currentDeviceInstance).ToObservableCollection();
            if (currentDeviceInstance != null)
                SetDevice(currentDeviceInstance.Device);
        }

        public void SetPanelAdditionalProductModels(
            ISwitchDisconnector circuitBreaker,
            ICollection<IDeviceInstance> additionalPowerDevices,
            IDeviceInstance currentDeviceInstance, bool isPanel)
        {
            var productModels = DevicesManager.GetValidAdditionalDeviceModels(
                circuitBreaker, additionalPowerDevices,
                currentDeviceInstance, isPanel);
            // The energy meter models are appended only when none of the existing additional
            // devices is an EnergyMeter. They are added to the collection returned by the manager
            // before it is converted.
            if (!additionalPowerDevices.Any(
                n => n.Device is EnergyMeter))
                productModels.AddRange(DevicesManager.AllEnergyMeterProductModels);
            ProductModels = productModels.ToObservableCollection();
            if (currentDeviceInstance != null)
                SetDevice(currentDeviceInstance.Device);
        }

        public void SetPowerCableProductModels()
        {
            // Neither power cables nor power tags preselect a device; the selection is left
            // cleared by the ProductModels setter.
            ProductModels = DevicesManager.AllPowerCableProductModels.ToObservableCollection();
        }

        public void SetPowerTagProductModels(ISwitchDisconnector circuitBreaker)
        {
            ProductModels = DevicesManager.GetValidPowerTagModels(circuitBreaker).ToObservableCollection();
        }

        #endregion

        #region Create Columns

        private void CreateColumns()
        {
            if (DataGrid == null)
                return;
            // Old columns are removed before the visibility check, so a grid collapsed for
            // model-only selection also keeps no stale columns.
            DataGrid.Columns.Clear();
            DataGrid.Visibility = SelectOnlyProductModel ? Visibility.Collapsed : Visibility.Visible;
            if (SelectOnlyProductModel)
                return;
            // The column set is chosen from the first device alone, so all devices of a model are
            // assumed to share that type's properties.
            var device = SelectedProductModel?.Devices.FirstOrDefault();
            // A switch on types takes the first case that matches. If a device matches several of
            // the types listed, the earliest case decides its columns.
            switch (device)
            {
                case PowerCable powerCable:
                    CreateColumnsPowerCable(powerCable);
                    break;
                case ResidualCurrentCircuitBreaker residualCurrentCircuitBreaker:
                    CreateColumnsResidualCurrentCircuitBreaker(residualCurrentCircuitBreaker);
                    break;
                case TripUnitCircuitBreaker tripUnitCircuitBreaker:
                    CreateColumnsTripUnitCircuitBreaker(tripUnitCircuitBreaker);
                    break;
                case CurveCircuitBreaker curveCircuitBreaker:
                    CreateColumnsCurveCircuitBreaker(curveCircuitBreaker);
                    break;
                case SwitchDisconnector switchDisconnector:
                    CreateColumnsSwitchDisconnector(switchDisconnector);
                    break;
                case RemoteControlDevice remoteControlDevice:
                    CreateColumnsRemoteControlAuxiliary(remoteControlDevice);
                    break;
                case AuxiliaryContact auxiliaryContact:
                    CreateColumnsAuxiliaryContact(auxiliaryContact);
                    break;
                case Contactor contactor:
                    CreateColumnsContactor(contactor);
                    break;
                case EnergyMeter energyMeter:
                    CreateColumnsEnergyMeter(energyMeter);
                    break;
                case PowerTag powerTag:
                    CreateColumnsPowerTag(powerTag);
                    break;
                case CurrentTransformer currentTransformer:
                    CreateColumnsCurrentTransformer(currentTransformer);
                    break;
                // Null means no model is selected or the model has no devices, and the grid is
                // left without columns.
                case null:
                    break;
                default:
                    // The exception reaches the catch in the SelectedProductModel setter, which
                    // logs it. The grid then keeps the columns it had when the exception was
                    // thrown, usually none.
                    throw new ArgumentOutOfRangeException($"Headers are not defined for {device}");
            }


        }

        #region Columns for each Type

        private void CreateColumnsPowerCable(PowerCable powerCable)
        {
            // The headers dictionary is keyed by property name. A name it lacks yields an empty
            // header rather than an exception.
            var headers = CreateColumnManager.GetHeaders(powerCable);
            CreateTextColumn(headers, nameof(PowerCable.ModelAsString));
            CreateTextColumn(headers, nameof(PowerCable.Cores));
            CreateTextColumn(headers, nameof(PowerCable.SectionCore));
            CreateTextColumn(headers, nameof(PowerCable.CurrentPermissible));
            CreateTextColumn(headers, nameof(PowerCable.Diameter));
            CreateTextColumn(headers, nameof(PowerCable.Weight));
            CreateTextColumn(headers, nameof(PowerCable.R1));
            CreateTextColumn(headers, nameof(PowerCable.X1));
            CreateTextColumn(headers, nameof(PowerCable.R0));
            CreateTextColumn(headers, nameof(PowerCable.X0));
            // The header is looked up under "Name", but the cell binds "Product.Name", so the text
            // shown comes from the product and not from the device itself.
            CreateTextColumn(headers, nameof(PowerCable.Name), ProductName);
        }

        private void CreateColumnsCurveCircuitBreaker(ICurveCircuitBreaker curveCircuitBreaker)
        {
            var headers = CreateColumnManager.GetHeaders(curveCircuitBreaker);
            CreateTextColumn(headers, nameof(CurveCircuitBreaker.ModelAsString));
            CreateTextColumn(headers, nameof(CurveCircuitBreaker.BreakingCapacity));
            CreateTextColumn(headers, nameof(CurveCircuitBreaker.Poles), PolesValue);
            CreateTextColumn(headers, nameof(CurveCircuitBreaker.Curve), CurveValue);
            CreateTextColumn(headers, nameof(CurveCircuitBreaker.RatedCurrent));
            // nameof gives just "PartNr", so the header key is "PartNr", while the binding path is
            // "Product.PartNr".
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(CurveCircuitBreaker.Name), ProductName);
            CreateUrlColumn(headers, nameof(Product.Url), ProductUrl);
        }

        private void CreateColumnsResidualCurrentCircuitBreaker(
            IResidualCurrentCircuitBreaker residualCurrentCircuitBreaker)
        {
            var headers = CreateColumnManager.GetHeaders(residualCurrentCircuitBreaker);
            CreateTextColumn(headers, nameof(ResidualCurrentCircuitBreaker.ModelAsString));
            CreateTextColumn(headers, nameof(ResidualCurrentCircuitBreaker.BreakingCapacity));
            CreateTextColumn(headers, nameof(ResidualCurrentCircuitBreaker.Poles), PolesValue);
            // nameof yields only the member name "Curve", so this uses the same header key as the
            // curve breaker, while the cell binds "Curve.Name".
            CreateTextColumn(headers, nameof(ResidualCurrentBreakerOvercurrentProtection.Curve), CurveValue);
            CreateTextColumn(headers, nameof(ResidualCurrentCircuitBreaker.RatedCurrent));
            CreateTextColumn(headers, nameof(ResidualCurrentCircuitBreaker.LeakageCurrent));
            CreateTextColumn(headers, nameof(ResidualCurrentCircuitBreaker.EarthLeakageProtectionClass));
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(ResidualCurrentCircuitBreaker.Name), ProductName);
            CreateUrlColumn(headers, nameof(Product.Url), ProductUrl);
        }

        private void CreateColumnsTripUnitCircuitBreaker(ITripUnitCircuitBreaker tripUnitCircuitBreaker)
        {
            var headers = CreateColumnManager.GetHeaders(tripUnitCircuitBreaker);
            // If the breaker is not a Device, the cast gives null, and the null-conditional
            // comparisons below are false, so the three optional columns are left out.
            var device = tripUnitCircuitBreaker as Device;
            CreateTextColumn(headers, nameof(TripUnitCircuitBreaker.ModelAsString));
            CreateTextColumn(headers, nameof(TripUnitCircuitBreaker.BreakingCapacity));
            CreateTextColumn(headers, nameof(TripUnitCircuitBreaker.Poles), PolesValue);
            // The optional columns appear only when Range equals "ComPact" exactly, since string
            // equality here is case-sensitive. The check is repeated so each column keeps its
            // place in the column order.
            if (device?.ProductModel.Range == "ComPact")
                CreateTextColumn(headers, nameof(TripUnitCircuitBreaker.PolesProtected));
            CreateTextColumn(headers, nameof(TripUnitCircuitBreaker.RatedCurrent));
            if (device?.ProductModel.Range == "ComPact")
                CreateTextColumn(headers, nameof(TripUnitCircuitBreaker.TripUnitRating));
            if (device?.ProductModel.Range == "ComPact")
                CreateTextColumn(headers, nameof(TripUnitCircuitBreaker.TripUnitType));
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(TripUnitCircuitBreaker.Name), ProductName);
            CreateUrlColumn(headers,  nameof(Product.Url), ProductUrl);
        }

        private void CreateColumnsSwitchDisconnector(SwitchDisconnector switchDisconnector)
        {
            var headers = CreateColumnManager.GetHeaders(switchDisconnector);
            CreateTextColumn(headers, nameof(SwitchDisconnector.ModelAsString));
            CreateTextColumn(headers, nameof(SwitchDisconnector.BreakingCapacity));
            CreateTextColumn(headers, nameof(SwitchDisconnector.Poles), PolesValue);
            CreateTextColumn(headers, nameof(SwitchDisconnector.RatedCurrent));
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(SwitchDisconnector.Name), ProductName);
            CreateUrlColumn(headers, nameof(Product.Url), ProductUrl);
        }

        private void CreateColumnsRemoteControlAuxiliary(RemoteControlDevice remoteControlDevice)
        {
            var headers = CreateColumnManager.GetHeaders(remoteControlDevice);
            CreateTextColumn(headers, nameof(RemoteControlDevice.ModelAsString));
            CreateTextColumn(headers, nameof(RemoteControlDevice.PolesListAsString));
            // The Ti24 check box is added only for models whose sub-type is
            // RemoteControlAuxiliary, so other remote control devices get one column fewer.
            if (((Device)remoteControlDevice).ProductModel.DeviceSubType == DeviceSubType.RemoteControlAuxiliary)
                CreateCheckBoxColumn(headers, nameof(RemoteControlDevice.Ti24));
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(RemoteControlDevice.Name), ProductName);
            CreateUrlColumn(headers, nameof(Product.Url), ProductUrl);
        }

        private void CreateColumnsAuxiliaryContact(AuxiliaryContact auxiliaryContact)
        {
            var headers = CreateColumnManager.GetHeaders(auxiliaryContact);
            CreateTextColumn(headers, nameof(AuxiliaryContact.ModelAsString));
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(AuxiliaryContact.Name), ProductName);
            CreateUrlColumn(headers, nameof(Product.Url), ProductUrl);
        }

        private void CreateColumnsContactor(Contactor contactor)
        {
            var headers = CreateColumnManager.GetHeaders(contactor);
            CreateTextColumn(headers, nameof(Contactor.ModelAsString));
            CreateTextColumn(headers, nameof(Contactor.Poles), PolesValue);
            CreateTextColumn(headers, nameof(Contactor.DbContacts));
            CreateTextColumn(headers, nameof(Contactor.RatedCurrent));
            CreateTextColumn(headers, nameof(Contactor.VoltageControl));
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(Contactor.Name), ProductName);
            CreateUrlColumn(headers, nameof(Product.Url), ProductUrl);
        }

        private void CreateColumnsEnergyMeter(EnergyMeter energyMeter)
        {
            var headers = CreateColumnManager.GetHeaders(energyMeter);
            CreateTextColumn(headers, nameof(EnergyMeter.ModelAsString));
            CreateTextColumn(headers, nameof(EnergyMeter.AccuracyClass));
            CreateTextColumn(headers, nameof(EnergyMeter.RatedCurrent));
            // Boolean properties use check box columns; all other values are shown as text.
            CreateCheckBoxColumn(headers, nameof(EnergyMeter.DirectInput));
            CreateCheckBoxColumn(headers, nameof(EnergyMeter.IsPulseOutput));
            CreateCheckBoxColumn(headers, nameof(EnergyMeter.IsMultiTariff));
            CreateCheckBoxColumn(headers, nameof(EnergyMeter.IsModbus));
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(EnergyMeter.Name), ProductName);
            CreateUrlColumn(headers, nameof(Product.Url), ProductUrl);
        }

        private void CreateColumnsPowerTag(PowerTag powerTag)
        {
            var headers = CreateColumnManager.GetHeaders(powerTag);
            CreateTextColumn(headers, nameof(PowerTag.ModelAsString));
            CreateTextColumn(headers, nameof(PowerTag.RatedCurrent));
            CreateTextColumn(headers, nameof(PowerTag.Poles), PolesValue);
            CreateTextColumn(headers, nameof(PowerTag.MountingLocations));
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(PowerTag.Name), ProductName);
            CreateUrlColumn(headers, nameof(Product.Url), ProductUrl);
        }

        private void CreateColumnsCurrentTransformer(CurrentTransformer currentTransformer)
        {
            var headers = CreateColumnManager.GetHeaders(currentTransformer);
            // No poles column is added here, unlike most other device types.
            CreateTextColumn(headers, nameof(CurrentTransformer.ModelAsString));
            CreateTextColumn(headers, nameof(CurrentTransformer.CurrentTransformerRatio));
            CreateTextColumn(headers, nameof(CurrentTransformer.Profile));
            CreateTextColumn(headers, nameof(CurrentTransformer.Diameter));
            CreateTextColumn(headers, nameof(CurrentTransformer.BusSize1));
            CreateTextColumn(headers, nameof(CurrentTransformer.BusSize2));
            CreateTextColumn(headers, nameof(CurrentTransformer.BusSize3));
            CreateTextColumn(headers, nameof(Product.PartNr), ProductPartNr);
            CreateTextColumn(headers, nameof(CurrentTransformer.Name), ProductName);
            CreateUrlColumn(headers, nameof(Product.Url), ProductUrl);
        }

        #endregion

        #region Create DataGridColumn

        private void CreateTextColumn(IDictionary<string, string> headers, string propertyName,
            string bindingProperty = null)
        {
            // When bindingProperty is given, it replaces only the binding path; the header lookup
            // keeps using propertyName.
            var column = new DataGridTextColumn
            {
                Header = headers.ContainsKey(propertyName) ? headers[propertyName] : string.Empty,
                Binding = new Binding(bindingProperty ?? propertyName)
            };
            DataGrid.Columns.Add(column);
        }

        private void CreateUrlColumn(IDictionary<string, string> headers, string propertyName,
            string bindingProperty = null)
        {
            // Binding supplies the link target and ContentBinding supplies the visible text,
            // passed through UrlContentValueConverter. Both read the same path.
            var column = new DataGridHyperlinkColumn
            {
                Header = headers.ContainsKey(propertyName) ? headers[propertyName] : string.Empty,
                Binding = new Binding(bindingProperty ?? propertyName),
                ContentBinding = new Binding(bindingProperty ?? propertyName)
                {
                    Converter = new UrlContentValueConverter()
                },
                ElementStyle = new Style
                {
                    Setters = { new EventSetter(Hyperlink.ClickEvent, new RoutedEventHandler(Hyperlink_Click)) }
                }
            };
            DataGrid.Columns.Add(column);
        }



        /// <summary>
        /// Static because it reads all it needs from the event. Any exception from Process.Start is
        /// not caught here.
        /// </summary>
        private static void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (!(e.Source is Hyperlink hyperlink))
                return;
            // A missing URI, for example when a product has no URL, or a relative URI is ignored.
            // The address is handed to the shell, which opens it in the default browser.
            if (hyperlink.NavigateUri == null || !hyperlink.NavigateUri.IsAbsoluteUri)
                return;
            // The URI is already known to be absolute here, and this check also skips an empty
            // AbsoluteUri string.
            if (!string.IsNullOrEmpty(hyperlink.NavigateUri.AbsoluteUri))
                Process.Start(hyperlink.NavigateUri.AbsoluteUri);
        }



        private void CreateCheckBoxColumn(IDictionary<string, string> headers, string propertyName,
            string bindingProperty = null)
        {
            // Like the other builders, this adds the column at the end, so call order decides
            // column order.
            var column = new DataGridCheckBoxColumn
            {
                Header = headers.ContainsKey(propertyName) ? headers[propertyName] : string.Empty,
                Binding = new Binding(bindingProperty ?? propertyName)
            };
            DataGrid.Columns.Add(column);
        }
        #endregion
        #endregion
    }
}
