/*
 * Rebuilds device instances on an electrical element from a compact id string. The entry point
 * picks an overload by the element's kind. Each overload uses GetDevicesFromString to split the
 * string into main devices with their additional and auxiliary instance lists, resolved through
 * SytaDorController.DevicesManager. Product models that cannot be found are recorded in
 * NonDatabaseProductModels and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces;
using Devices = DraneDex.Model.Interfaces.Devices;
using Electrical = DraneDex.Model.Interfaces.Electrical;
using static DraneDex.Controllers.SytaDorController;

namespace DraneDex.Controllers.DevicesManager
{
	internal class OldDevicesFromString
	{
		/// <summary>
		/// IsPower is tested first, so a power element goes to its device container whatever its
		/// ElectricalType; any other type is left unchanged.
		/// </summary>
		internal static void SetDevicesFromString(Electrical.IElectrical electrical,
			string idsDevicesAsString)
		{
			if (electrical.IsPower)
				SetDevicesFromString(electrical.Devices, idsDevicesAsString);
			else if (electrical.ElectricalType == Electrical.ElectricalType.ElectricalPanel)
				SetDevicesFromString(electrical.AsElectricalPanel, idsDevicesAsString);
			else if (electrical.ElectricalType == Electrical.ElectricalType.ElectricalCircuit)
				SetDevicesFromString(electrical.AsElectricalCircuit, idsDevicesAsString);
		}

		private static void SetDevicesFromString(Devices.IElectricalDeviceContainer electricalDeviceContainer,
			string idsDevicesAsString)
		{
			var devices = GetDevicesFromString(idsDevicesAsString);
			// Cases are tested in order, so a device matching several of these types is handled
			// only by the first matching case.
			foreach (var (device, additionalDevices, auxiliaryDevices) in devices)
				switch (device)
				{
					case Devices.IAdditionalDevice:
						// The id appends a one-based position to the device id: device Id 7 with
						// two additional devices already present gives 7*10+3 = 73.
						var id = device.Id * 10 + electricalDeviceContainer.AdditionalDevices.Count + 1;
						var ad = device.CreateDeviceInstance(id);
						ad.AddAuxiliaryDevices(auxiliaryDevices);
						electricalDeviceContainer.AddAdditionalDevice(ad);
						break;
					case Devices.IAuxiliaryDevice:
						var aid = device.Id * 10 + electricalDeviceContainer.AuxiliaryDevices.Count + 1;
						electricalDeviceContainer.AddAuxiliaryDevice(device.CreateDeviceInstance(aid));
						break;
					case Devices.ISwitchDisconnector switchDisconnector:
						electricalDeviceContainer.CreateCircuitBreakerInstance(switchDisconnector);
						// Each additional device is placed at its device's first mounting
						// location, or at the location named Bottom when it has none or is not an
						// IElectricalDevice.
						additionalDevices.ForEach(n => n.MountingLocation =
							(n.Device as Devices.IElectricalDevice)?.MountingLocations.FirstOrDefault()
							?? SytaDorController.DevicesController.GetMountingLocation("Bottom"));
						// If no breaker instance exists, the additional and auxiliary devices are
						// not attached.
						electricalDeviceContainer.CircuitBreakerInstance?.AddAdditionalDevices(additionalDevices);
						electricalDeviceContainer.CircuitBreakerInstance?.AddAuxiliaryDevices(auxiliaryDevices);
						break;
					case DraneDex.Model.Elements.Devices.ConcreteDevices.PowerCable powerCable:
						if (electricalDeviceContainer is { } container)
							container.CreateCableInstance(powerCable);
						break;
				}

		}

		private static void SetDevicesFromString(Electrical.IElectricalPanel electricalPanel,
			string idsDevicesAsString)
		{
			var devices = GetDevicesFromString(idsDevicesAsString);
			foreach (var _ in devices)
			{
			}
		}

		private static void SetDevicesFromString(Electrical.IElectricalCircuit electricalCircuit,
			string idsDevicesAsString)
		{
			var devices = GetDevicesFromString(idsDevicesAsString);
			foreach (var (device, _, _) in devices)
				switch (device)
				{
					case DraneDex.Model.Elements.Devices.AbstractCable abstractCable:
						electricalCircuit.Devices.CreateCableInstance(abstractCable);
						break;
				}
		}

		private static IList<(Devices.IDevice device,
			List<Devices.IDeviceInstance> additionalDevices,
			List<Devices.IDeviceInstance> auxiliaryDevices)> GetDevicesFromString(string idsDevicesAsString)
		{
			// Entries are separated by '#', each as main+additional>auxiliary with comma-separated
			// sub-lists: for "12:3+20:3,21>30" the main part is "12:3", additional "20:3,21" and
			// auxiliary "30". Entries whose main part resolves to no device are dropped, and only
			// the main Device is returned, not its instance.
			return idsDevicesAsString.Split('#')
				.Select(value => new { value, split = value.Split('+', '>') })
				.Select(n => new { n, deviceValue = n.split[0] })
				.Select(n => new
					{ n, deviceInstance = GetDeviceInstance(n.deviceValue) })
				.Where(n => n.deviceInstance != null)
				.Select(n => new
				{
					n,
					additionalIndex = n.n.n.value.IndexOf('+')
				})
				.Select(n => new
				{
					n,
					auxiliaryIndex = n.n.n.n.value.IndexOf('>')
				})
				.Select(n => new
				{
					n,
					additionalDevicesAsString =
						n.n.additionalIndex > -1
							? n.auxiliaryIndex > -1
								? n.n.n.n.n.value.Substring(
									n.n.additionalIndex + 1,
									n.auxiliaryIndex - n.n.additionalIndex - 1)
								: n.n.n.n.n.value.Substring(n.n.additionalIndex + 1)
							: string.Empty
				})
				.Select(n => new
				{
					n,
					auxiliaryDevicesAsString = n.n.auxiliaryIndex > -1
						? n.n.n.n.n.n.value.Substring(n.n.auxiliaryIndex + 1)
						: string.Empty
				})
				.Select(n => new
					{ n, additionalDevices = GetDeviceInstances(n.n.additionalDevicesAsString) })
				.Select(n => new
					{ n, auxiliaryDevices = GetDeviceInstances(n.n.auxiliaryDevicesAsString) })
				.Select(n => (n.n.n.n.n.n.n.deviceInstance.Device, n.n.additionalDevices,
					n.auxiliaryDevices))
				.ToList();
		}

		private static List<Devices.IDeviceInstance> GetDeviceInstances(string devicesAsString)
		{
			// An empty string splits into one empty part, which resolves to null, so the result is
			// an empty list.
			return devicesAsString
				.Split(',')
				.Select(GetDeviceInstance)
				.Where(deviceInstance => deviceInstance != null)
				.ToList();
		}

		private static Devices.IDeviceInstance GetDeviceInstance(string deviceValue)
		{
			// Parts are productModelId:manuId:instanceId; missing or unparsable parts stay 0, so
			// "15" looks up model 15 with manufacturer 0 and instance id 0.
			var values = deviceValue.Split(':');
			int valuesCount = values.Length;
			int manuId = 0;
			int productModelId = 0;
			int instanceId = 0;

			if (valuesCount > 0)
				int.TryParse(values[0], out productModelId);
			if (valuesCount > 1)
				int.TryParse(values[1], out manuId);
			if (valuesCount > 2)
				int.TryParse(values[2], out instanceId);

			// A missing or non-positive product model id returns null without any lookup.
			if (productModelId <= 0)
				return null;

			var device = SytaDorController.DevicesManager.GetDevice(productModelId, manuId, false);
			// The unknown model id is recorded, and the null result makes callers drop this value.
			if (device == null)
				SytaDorController.DevicesManager.NonDatabaseProductModels.Add(productModelId);

			return device?.CreateDeviceInstance(instanceId);
		}
	}
}
