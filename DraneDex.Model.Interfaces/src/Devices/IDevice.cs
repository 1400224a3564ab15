/*
 * Base device contract that links a product and product model and creates device instances.
 */
using DraneDex.Model.Interfaces.Enums.Devices;
using System.Windows;

namespace DraneDex.Model.Interfaces.Devices
{
    public interface IDevice : IEntity
    {
        IProduct Product { get; }
        IProductModel ProductModel { get; }

        /// <summary>
        /// Two overloads: one without an id and one taking an integer id for the new instance.
        /// </summary>
        IDeviceInstance CreateDeviceInstance();
        IDeviceInstance CreateDeviceInstance(int id);

        string ModelAsString { get; }
    }
}
