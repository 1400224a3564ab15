/*
 * Hands out device instances for one setting, each with an id not yet used by instances this
 * setting created. The parameterless CreateDeviceInstance picks an id above the current highest
 * and passes it to the id overload. That overload moves the id past any taken value, builds the
 * instance from the current Device, and records it so later id searches skip it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using DraneDex.Model.Elements.Annotations;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices.Settings
{
    /// <summary>
    /// Abstract implementation of a device setting.
    /// </summary>
    public class AbstractDeviceSetting : INotifyPropertyChanged, IDeviceSetting
    {
        #region [-------------------------------- Fields ------------------------------------------------------]
        /// <summary>
        /// Created lazily by DeviceInstances. Only instances made through this class are tracked
        /// here.
        /// </summary>
        private List<IDeviceInstance> _deviceInstances;

        #endregion Fields
        #region [------------------------------ Properties ---------------------------------------------------]

        /// <summary>
        /// Gets the device instances based on this setting.
        /// </summary>
        /// <value>
        /// The device instances.
        /// </value>
        private List<IDeviceInstance> DeviceInstances => _deviceInstances ?? (_deviceInstances = new List<IDeviceInstance>());

        #endregion Properties

        #region [------------------------------ Methods-------------------------------------------------------]

        /// <summary>
        /// Creates a new device instance based on this setting.
        /// </summary>
        /// <returns>a new device instance.</returns>
        public IDeviceInstance CreateDeviceInstance()
        {
            // With ids 1, 2 and 5 already present this gives 6, and an empty list starts at 1.
            // Gaps below the highest id are not reused.
            var newId = DeviceInstances.Any() ? DeviceInstances.Max(n => n.Id) + 1 : 1;

            return CreateDeviceInstance(newId);
        }

        /// <summary>
        /// Creates a new device instance with the specified id.
        /// </summary>
        /// <param name="id">the id of the device instance.</param>
        /// <returns>a new device instance with the specified id.</returns>
        public IDeviceInstance CreateDeviceInstance(int id)
        {
            while (DeviceInstances.Any(n => n.Id == id)) id++;

            // The loop above moves the requested id up to the first free value. For example, a
            // request for 2 with ids 1, 2 and 3 taken becomes 4.
            var newDeviceInstance = new DeviceSettingInstance(Device, id);
            // Recording the instance here is what lets the next id search see it.
            DeviceInstances.Add(newDeviceInstance);

            return newDeviceInstance;
        }

        /// <summary>
        /// Each new instance receives this value at creation and keeps it in a get-only property,
        /// so changing Device later does not affect instances already created.
        /// </summary>
        public IDevice Device { get; set; }
        public string DeviceSettingAsString { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Methods
    }
}
