using System.Globalization;
using System.Linq;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// Without the host there is no model to place device families in, so hosting, assemblies and
    /// parameters are left as they are.
    /// </summary>
    public class NonRevitHostDevicesController : IHostDevicesController
    {
        public void HostDevices(IDeviceContainer deviceContainer) { }

        public void HostDevices(IElectricalPanel electricalPanel) { }

        public void RefreshAssembly(IElectricalPanel electricalPanel) { }

        public void RenameAssembly(IElectricalPanel electricalPanel) { }

        public void RenameAssemblies() { }

        public void SetDeviceParameters(IElectrical electrical) { }

        public void SetElectricalCircuitDesignation(IElectricalCircuit electricalCircuit) { }

        public void SetPowerElectricalDevicesDesignation(IElectricalDeviceContainer deviceContainer, IDevice device) { }

        /// <summary>
        /// The product model id, a point, then the product id reversed: model 42, product 120 give
        /// 42.021; -1 when it does not parse.
        /// </summary>
        public double GetDeviceIdAsDouble(IProduct product)
        {
            var doubleAsString = $"{product.ProductModel.Id}.{new string(product.Id.ToString().Reverse().ToArray())}";
            return double.TryParse(doubleAsString, NumberStyles.Number, CultureInfo.InvariantCulture, out var doubleValue) ? doubleValue : -1;
        }

        public void Dispose() { }
    }
}
