/*
 * Exposes eight service instances as properties. Each property's type matches the return type of
 * an IControllersFactory create method; the electrical settings property, for example, matches
 * CreateElectricalSettingsController. So these same contracts can be built by the factory or read
 * from here.
 */
namespace DraneDex.Model.Interfaces.Controllers
{
    using Electrical;

    public interface ISytaDorController
    {
        IDevicesManager InstanceDevicesManager { get; }

        IDeviceToJsonConverter InstanceDeviceToJsonConverter { get; }

        IElectricalCalculator InstanceElectricalCalculator { get; }

        IElectricalSettings InstanceElectricalSettings { get; }

        IHostDevicesController InstanceHostDevicesController { get; }

        ISheetsData InstanceSheetsData { get; }

        IUpdateController InstanceUpdateController { get; }

        IWarningsController InstanceWarningsController { get; }
    }
}
