/*
 * The base for every catalogue device: identity, product and product model links, and a default
 * model text. It also keeps a lazily created list of the device instances made from it, assigning
 * each a unique integer Id.
 */
namespace DraneDex.Model.Elements.Devices
{
    using System.Collections.Generic;
    using System.Linq;

    using Interfaces.Devices;

    public abstract class Device : IDevice
    {
        private List<IDeviceInstance> _deviceInstances;

        public int Id { get; set; }

        public string Name { get; set; }

        public IProduct Product => DbProduct;

        public virtual Product DbProduct { get; set; }

        public IProductModel ProductModel => DbProductModel;

        public virtual ProductModel DbProductModel { get; set; }

        public virtual string ModelAsString => Product.Type;

        /// <summary>
        /// Created on first access, so callers never see null.
        /// </summary>
        protected List<IDeviceInstance> DeviceInstances =>
            _deviceInstances ?? (_deviceInstances = new List<IDeviceInstance>());

        public IDeviceInstance CreateDeviceInstance()
        {
            // Example: existing Ids 1, 2 and 5 give 6; an empty list gives 1.
            var id = DeviceInstances.Any()
                ? DeviceInstances.Max(n => n.Id) + 1
                : 1;

            return CreateDeviceInstance(id);
        }

        public virtual IDeviceInstance CreateDeviceInstance(int id)
        {
            // Increments past taken Ids, so requesting 2 when 1, 2 and 3 exist yields 3. The new
            // instance is recorded so later calls see its Id.
            while (DeviceInstances.Any(n => n.Id == id))
            {
                id++;
            }

            var deviceInstance = new DeviceInstance(this, id);
            DeviceInstances.Add(deviceInstance);
            return deviceInstance;
        }

        public override string ToString()
        {
            // Null product or model prints as empty text inside the brackets and parentheses.
            return $"[{Id}] {Product?.Name} ({ProductModel?.Name})";
        }
    }
}
