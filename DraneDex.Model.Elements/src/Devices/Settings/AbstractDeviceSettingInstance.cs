/*
 * Base for a placed device instance built from a setting. It carries a fixed id and device, reads
 * product and product model through that device, and holds two lazily created observable lists of
 * additional and auxiliary child instances. Every add or insert puts the child in a list and sets
 * the child's Owner to this instance, which DeleteFromOwner later relies on to find the list to
 * remove itself from. The ShouldSerialize methods follow the Newtonsoft.Json naming pattern, so
 * missing product data and empty lists are left out of the output.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using DraneDex.Model.Elements.Annotations;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices.Settings
{
    /// <summary>
    /// Abstract implementation of <see cref="IDeviceSettingInstance"/>.
    /// </summary>
    public abstract class AbstractDeviceSettingInstance : IDeviceSettingInstance, IDeviceInstance, IElement, INotifyPropertyChanged, IAdditionalDeviceContainer, IAuxiliaryDeviceContainer
    {
        #region [-------------------------------- Construction -------------------------------------------------]

        /// <summary>
        /// Device and Id are set only here and have no setters, so an instance never changes which
        /// device it represents or its number.
        /// </summary>
        protected AbstractDeviceSettingInstance(IDevice device, int id)
        {
            Device = device;
            Id = id;
        }

        #endregion Construction
        #region [-------------------------------- Fields ------------------------------------------------------]

        /// <summary>
        /// Both lists stay null until their property is first read. The property then creates an
        /// empty collection and keeps it.
        /// </summary>
        private ObservableCollection<IDeviceInstance> _additionalDevices;
        private ObservableCollection<IDeviceInstance> _auxiliaryDevices;

        #endregion Fields

        #region [-------------------------------- Properties --------------------------------------------------]

        /// <summary>
        /// Gets or sets the device setting.
        /// </summary>
        /// <value>the device setting.</value>
        public IDeviceSetting DeviceSetting { get; set; }

        /// <summary>
        /// Gets the id of the device instance.
        /// </summary>
        /// <value>The id of the device instance.</value>
        public int Id { get; }

        /// <summary>
        /// Gets or sets the name of the device instance.
        /// </summary>
        /// <value>The name of the device instance.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>The device.</value>
        public IDevice Device { get; }

        /// <summary>
        /// Gets the product of the device instance by querying the product of the underlying device.
        /// </summary>
        /// <value>The product.</value>
        public IProduct Product => Device?.Product;

        /// <summary>
        /// Gets the product model of the device instance by querying the product model of the underlying device.
        /// </summary>
        /// <value>The product model.</value>
        public IProductModel ProductModel => Device?.ProductModel;

        /// <summary>
        /// This method ensures, that the Property Product of the device instance is serialized
        /// only if the product is set.
        /// </summary>
        /// <returns><c>true</c> if the product is set, otherwise <c>false</c>.</returns>
        public bool ShouldSerializeProduct()
        {
            // Product is null when Device is null or has no product, so either case leaves it out
            // of the output.
            return Product != null;
        }

        /// <summary>
        /// This method ensures, that the Property ProductModel of the device instance is serialized
        /// only if the product model is set.
        /// </summary>
        /// <returns><c>true</c> if the product model is set, otherwise <c>false</c>.</returns>
        public bool ShouldSerializeProductModel()
        {
            // Same rule as ShouldSerializeProduct, applied to the device's product model.
            return ProductModel != null;
        }

        /// <summary>
        /// Gets a collection of additional devices that belong to this device instance.
        /// </summary>
        /// <value>A collection of additional devices.</value>
        public ObservableCollection<IDeviceInstance> AdditionalDevices => _additionalDevices ?? (_additionalDevices = new ObservableCollection<IDeviceInstance>());

        /// <summary>
        /// Gets a collection of auxiliary devices that belong to this device instance.
        /// </summary>
        /// <value>A collection of auxiliary devices.</value>
        public ObservableCollection<IDeviceInstance> AuxiliaryDevices => _auxiliaryDevices ?? (_auxiliaryDevices = new ObservableCollection<IDeviceInstance>());

        /// <summary>
        /// This method ensures, that the Property AdditionalDevices of the device setting instance is serialized
        /// only if the AdditionalDevices collection is set and has at least one member.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the AdditionalDevices collection is set and has at least one member, otherwise <c>false</c>.
        /// </returns>
        public bool ShouldSerializeAdditionalDevices()
        {
            // The getter never returns null, so the check is only whether the list has entries.
            // Calling it also creates an empty list if none existed yet.
            return AdditionalDevices?.Any() == true;
        }

        /// <summary>
        /// This method ensures, that the Property AuxiliaryDevices of the device setting instance is serialized
        /// only if the AuxiliaryDevices collection is set and has at least one member.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the AuxiliaryDevices collection is set and has at least one member, otherwise <c>false</c>.
        /// </returns>
        public bool ShouldSerializeAuxiliaryDevices()
        {
            // Same behaviour as ShouldSerializeAdditionalDevices, for the auxiliary list.
            return AuxiliaryDevices?.Any() == true;
        }

        /// <summary>
        /// Gets or sets the owner of this device instance. For instance; the owner of additional and auxiliary devices will
        /// usually be the device itself. 
        /// </summary>
        /// <value>The owner.</value>
        public IElement Owner { get; set; }

        /// <summary>
        /// Gets or sets the mounting location of the device instance.
        /// </summary>
        /// <value>The mounting location.</value>
        public IMountingLocation MountingLocation { get; set; }

        #endregion Properties
        #region [----------------------------------- Methods --------------------------------------------------]

        /// <summary>
        /// Adds an additional device to the specified device instance.
        /// </summary>
        /// <param name="deviceInstance">The device instance.</param>
        public void AddAdditionalDevice(IDeviceInstance deviceInstance)
        {
            // Setting Owner after adding lets the child's DeleteFromOwner find this list later.
            // Nothing here takes the child out of any earlier owner's list.
            AdditionalDevices.Add(deviceInstance);
            deviceInstance.Owner = this;
        }

        /// <summary>
        /// Adds additional devices to the specified device instance.
        /// </summary>
        /// <param name="deviceInstances">The device instances.</param>
        public void AddAdditionalDevices(IList<IDeviceInstance> deviceInstances)
        {
            // Each element goes through AddAdditionalDevice in list order, so every one gets this
            // instance as owner.
            foreach (var deviceInstance in deviceInstances) AddAdditionalDevice(deviceInstance);
        }

        /// <summary>
        /// Adds an auxiliary device to the specified device instance.
        /// </summary>
        /// <param name="deviceInstance">The device instance.</param>
        public void AddAuxiliaryDevice(IDeviceInstance deviceInstance)
        {
            // Mirrors AddAdditionalDevice for the auxiliary list.
            AuxiliaryDevices.Add(deviceInstance);
            deviceInstance.Owner = this;
        }

        /// <summary>
        /// Adds auxiliary devices to the specified device instance.
        /// </summary>
        /// <param name="deviceInstances">The device instances.</param>
        public void AddAuxiliaryDevices(IList<IDeviceInstance> deviceInstances)
        {
            // Delegates per element so each child's Owner is set.
            foreach (var deviceInstance in deviceInstances) AddAuxiliaryDevice(deviceInstance);
        }

        /// <summary>
        /// Deletes this device instance from its owner. If the device has no owner, nothing happens.
        /// </summary>
        public void DeleteFromOwner()
        {
            // The device's type decides which list to search, and the owner must implement the
            // matching container interface. When neither case matches, nothing is removed.
            switch (Device)
            {
                // This case is checked first, so a device that is both additional and auxiliary is
                // only removed from the additional list when the owner holds one.
                case IAdditionalDevice _ when Owner is IAdditionalDeviceContainer container:
                    container.AdditionalDevices.Remove(this);
                    break;

                case IAuxiliaryDevice _ when Owner is IAuxiliaryDeviceContainer container:
                    // Owner keeps its value after removal.
                    container.AuxiliaryDevices.Remove(this);
                    break;
            }
        }

        /// <summary>
        /// Inserts an additional device at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="deviceInstance">The device instance.</param>
        public void InsertAdditionalDevice(int index, IDeviceInstance deviceInstance)
        {
            // ObservableCollection.Insert accepts indexes from 0 to Count and throws
            // ArgumentOutOfRangeException otherwise, in which case Owner is never set.
            AdditionalDevices.Insert(index, deviceInstance);
            deviceInstance.Owner = this;
        }

        /// <summary>
        /// Inserts an auxiliary device at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="deviceInstance">The device instance.</param>
        public void InsertAuxiliaryDevice(int index, IDeviceInstance deviceInstance)
        {
            // Same order and index range as InsertAdditionalDevice.
            AuxiliaryDevices.Insert(index, deviceInstance);
            deviceInstance.Owner = this;
        }

        /// <summary>
        /// Gets the additional device model identifier at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The additional device model identifier at the specified index.</returns>
        public double GetAdditionalDeviceModelId(int index)
        {
            // An index outside the list returns -1 instead of throwing. For example, index 3 on a
            // list of three children returns -1.
            if (index < 0 || index >= AdditionalDevices.Count) return -1;
            // Reads the product through the child's device rather than through the child's own
            // Product property.
            var product = AdditionalDevices[index].Device.Product;
            // The elements controller turns the product into the double id that this method
            // returns.
            return ElementsController.SytaDorController.InstanceHostDevicesController.GetDeviceIdAsDouble(product);
        }

        /// <summary>
        /// Gets the auxiliary device model identifier at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The auxiliary device model identifier at the specified index.</returns>
        public double GetAuxiliaryDeviceModelId(int index)
        {
            // Same bounds rule and lookup as GetAdditionalDeviceModelId, using the auxiliary list.
            if (index < 0 || index >= AuxiliaryDevices.Count) return -1;
            var product = AuxiliaryDevices[index].Device.Product;
            return ElementsController.SytaDorController.InstanceHostDevicesController.GetDeviceIdAsDouble(product);
        }

        /// <summary>
        /// Same id tree as DeviceInstance: "model:index:id", additional devices after '+',
        /// auxiliary ones after '>'.
        /// </summary>
        public string GetIdsDeviceAsString()
        {
            return
                $"{Product?.ProductModel.Id}:{Product?.Index}:{Id}" +
                (AdditionalDevices.Any() ? $"+{string.Join(",", AdditionalDevices.Select(n => n.GetIdsDeviceAsString()))}" : string.Empty) +
                (AuxiliaryDevices.Any() ? $">{string.Join(",", AuxiliaryDevices.Select(n => n.GetIdsDeviceAsString()))}" : string.Empty);
        }

        #endregion Methods
        #region [------------------------------- Interface Members  --------------------------------------------]
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Uses the caller's member name when no name is passed. When there are no subscribers,
            // nothing is invoked.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Implementation of INotifyPropertyChanged
    }
}
