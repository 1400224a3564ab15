/*
 * Represents one placed device and its tree of child device instances, which are held in two lists
 * created on first use: additional and auxiliary. Each child gets this instance as its Owner when
 * it is added or inserted through the methods here. Deletion is a two-step walk upward. The
 * instance removes itself from the owner's list that matches its Device kind, then asks the
 * host-devices controller to recompute for the nearest device container. GetIdsDeviceAsString
 * flattens the whole child tree into one text key. Equality is base element equality plus the
 * Product.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using static DraneDex.Model.Elements.ElementsController;

namespace DraneDex.Model.Elements.Devices
{
    public class DeviceInstance: Element, IDeviceInstance, IAdditionalDeviceContainer, IAuxiliaryDeviceContainer
    {
        /// <summary>
        /// Both fields stay null until the matching property is first read; the properties then
        /// create an empty collection, so callers never see null.
        /// </summary>
        private ObservableCollection<IDeviceInstance> _additionalDevices;
        private ObservableCollection<IDeviceInstance> _auxiliaryDevices;

        public DeviceInstance(IDevice device, int id) : base(id, null)
        {
            Device = device;
        }

        public IDevice Device { get; }
        /// <summary>
        /// Product and ProductModel are null whenever Device is null.
        /// </summary>
        public IProduct Product => Device?.Product;
        public IProductModel ProductModel => Device?.ProductModel;
        /// <summary>
        /// These follow the ShouldSerialize naming pattern that serializers use to decide whether
        /// to write a member, so null product data is left out.
        /// </summary>
        public bool ShouldSerializeProduct() => Product != null;
        public bool ShouldSerializeProductModel() => ProductModel != null;
        public ObservableCollection<IDeviceInstance> AdditionalDevices => _additionalDevices ??= new ObservableCollection<IDeviceInstance>();
        public ObservableCollection<IDeviceInstance> AuxiliaryDevices => _auxiliaryDevices ??= new ObservableCollection<IDeviceInstance>();
        /// <summary>
        /// Reading the property creates the collection, so the null check never fires; only a
        /// non-empty list is written.
        /// </summary>
        public bool ShouldSerializeAdditionalDevices() => AdditionalDevices?.Any() == true;
        public bool ShouldSerializeAuxiliaryDevices() => AuxiliaryDevices?.Any() == true;
        /// <summary>
        /// Set by a parent's Add or Insert methods and read by DeleteFromOwner to find the list and
        /// container to update.
        /// </summary>
        public IElement Owner { get; set; }

        /// <summary>
        /// Position information of the device in the cubicle.
        /// </summary>
        public IMountingLocation MountingLocation { get; set; }

        /// <summary>
        /// Appends and then sets Owner. Duplicates are not checked, so adding the same instance
        /// twice lists it twice.
        /// </summary>
        public void AddAdditionalDevice(IDeviceInstance deviceInstance)
        {
            AdditionalDevices.Add(deviceInstance);
            deviceInstance.Owner = this;
        }

        /// <summary>
        /// Adds one at a time through AddAdditionalDevice, keeping input order and setting each
        /// Owner.
        /// </summary>
        public void AddAdditionalDevices(IList<IDeviceInstance> deviceInstances)
        {
            foreach (var device in deviceInstances)
                AddAdditionalDevice(device);
        }

        /// <summary>
        /// Same as AddAdditionalDevice, but for the auxiliary list.
        /// </summary>
        public void AddAuxiliaryDevice(IDeviceInstance deviceInstance)
        {
            AuxiliaryDevices.Add(deviceInstance);
            deviceInstance.Owner = this;
        }

        public void AddAuxiliaryDevices(IList<IDeviceInstance> deviceInstances)
        {
            foreach (var device in deviceInstances)
                AddAuxiliaryDevice(device);
        }

        /// <summary>
        /// Delete device from his owner
        /// </summary>
        public void DeleteFromOwner()
        {
            // Removal runs first so that the host refresh works on lists that no longer hold this
            // instance.
            RemoveFromOwnerCollection();
            RefreshHostDevices();
        }

        /// <summary>
        /// The list is chosen by the type of Device, not by which list actually holds this
        /// instance. If Device matches neither interface, or Owner is not the matching container,
        /// nothing is removed. Owner itself is not cleared.
        /// </summary>
        private void RemoveFromOwnerCollection()
        {
            switch (Device)
            {
                // When Device implements both interfaces and the owner holds additional devices,
                // this first case wins.
                case IAdditionalDevice _ when Owner is IAdditionalDeviceContainer additionalDeviceContainer:
                    additionalDeviceContainer.AdditionalDevices.Remove(this);
                    break;
                case IAuxiliaryDevice _ when Owner is IAuxiliaryDeviceContainer auxiliaryDeviceContainer:
                    auxiliaryDeviceContainer.AuxiliaryDevices.Remove(this);
                    break;
            }
        }

        /// <summary>
        /// Looks at most two levels up: either the owner itself is a device container, or the owner
        /// is a device instance whose own owner is one. A null owner or deeper nesting skips the
        /// refresh.
        /// </summary>
        private void RefreshHostDevices()
        {
            switch (Owner)
            {
                case IDeviceContainer deviceContainer:
                    SytaDorController.InstanceHostDevicesController.HostDevices(deviceContainer);
                    break;
                case IDeviceInstance deviceInstance when deviceInstance.Owner is IDeviceContainer deviceContainer:
                    SytaDorController.InstanceHostDevicesController.HostDevices(deviceContainer);
                    break;
            }
        }

        /// <summary>
        /// Insert throws for an index below 0 or above Count, and the throw comes before Owner is
        /// set.
        /// </summary>
        public void InsertAdditionalDevice(int index, IDeviceInstance deviceInstance)
        {
            AdditionalDevices.Insert(index, deviceInstance);
            deviceInstance.Owner = this;
        }

        public void InsertAuxiliaryDevice(int index, IDeviceInstance deviceInstance)
        {
            AuxiliaryDevices.Insert(index, deviceInstance);
            deviceInstance.Owner = this;
        }

        /// <summary>
        /// Format is model id, product index and Id, then "+" with additional children and "&gt;"
        /// with auxiliary children, each built recursively. For example, model 5, index 2 and Id 10
        /// with one additional child "5:3:11" gives "5:2:10+5:3:11". With a null Product the key
        /// starts "::10".
        /// </summary>
        public string GetIdsDeviceAsString()
        {
            return
                $"{Product?.ProductModel.Id}:{Product?.Index}:{Id}" +
                (AdditionalDevices.Any() ? $"+{string.Join(",", AdditionalDevices.Select(n => n.GetIdsDeviceAsString()))}" : string.Empty) +
                (AuxiliaryDevices.Any() ? $">{string.Join(",", AuxiliaryDevices.Select(n => n.GetIdsDeviceAsString()))}" : string.Empty);
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance never equals a plain
        /// DeviceInstance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DeviceInstance) obj);
        }

        /// <summary>
        /// Device and the child lists take no part in the comparison.
        /// </summary>
        protected bool Equals(DeviceInstance other)
        {
            return base.Equals(other) && Equals(Product, other.Product);
        }

        /// <summary>
        /// Id 10 with a null Product hashes to 10; equal objects share Id and Product, so they hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            // ReSharper disable NonReadonlyMemberInGetHashCode
            return Id ^ (Product?.GetHashCode() ?? 0);
            // ReSharper restore NonReadonlyMemberInGetHashCode
        }
        /// <summary>
        /// Gives "[10] " followed by Name, e.g. for Id 10.
        /// </summary>
        public override string ToString()
        {
            return $"[{Id}] {Name}";
        }
    }
}
