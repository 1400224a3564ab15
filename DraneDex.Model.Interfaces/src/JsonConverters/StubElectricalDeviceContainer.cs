/*
 * Unlike the other stubs, this container answers every call without throwing. Queries return null,
 * false or 0, mutating methods do nothing, and settable properties just hold values. Its
 * ShouldSerialize methods return false, so Newtonsoft.Json leaves both device lists out when
 * writing it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Model.Interfaces.JsonConverters
{
   [ExcludeFromCodeCoverage]
   public class StubElectricalDeviceContainer : IElectricalDeviceContainer
   {
      public event PropertyChangedEventHandler PropertyChanged;
      public int Id { get; }
      public string Name { get; set; }
      /// <summary>
      /// No setter and no assignment, so this is null and the reader cannot fill it.
      /// AuxiliaryDevices below behaves the same.
      /// </summary>
      public ObservableCollection<IDeviceInstance> AdditionalDevices { get; }

      public bool ShouldSerializeAdditionalDevices()
      {
         return false;
      }

      /// <summary>
      /// Empty body: the passed instance is dropped and no list changes.
      /// </summary>
      public void AddAdditionalDevice(IDeviceInstance deviceInstance)
      {
      }

      public ObservableCollection<IDeviceInstance> AuxiliaryDevices { get; }

      public bool ShouldSerializeAuxiliaryDevices()
      {
         return false;
      }

      public void AddAuxiliaryDevice(IDeviceInstance deviceInstance)
      {
      }

      public IElement ReferenceElement { get; }

      public string DevicesAsJson { get; set; }
      public IList<IDevice> HostedDevices { get; set; }

      public void RefreshDevicesAsJson()
      {
      }

      /// <summary>
      /// Returns null rather than an empty sequence, so a caller must check before enumerating.
      /// GetAllDevices below behaves the same.
      /// </summary>
      public IEnumerable<string> GetDeviceIds()
      {
         return null;
      }

      public IEnumerable<IDevice> GetAllDevices()
      {
         return null;
      }

      public IEnumerable<IDeviceInstance> AllDeviceInstances { get; }

      /// <summary>
      /// Gives 0 for every module type.
      /// </summary>
      public int GetAllModulesNumber(ModuleType moduleType)
      {
         return 0;
      }

      public string AdditionalDevicesAsString { get; }
      public IElectrical ReferenceElectrical { get; set; }
      public ICable Cable { get; }
      public IDeviceInstance CableInstance { get; set; }
      public ISwitchDisconnector CircuitBreaker { get; }
      public ISwitchDisconnectorInstance CircuitBreakerInstance { get; set; }
      public int CablesCount { get; set; }
      public int EstimateCablesCount { get; }
      public double CableDiameter { get; set; }
      public string CableType { get; set; }
      public string CableCoresSection { get; set; }
      public string CableName { get; set; }
      public string CircuitBreakerDesignation { get; set; }

      /// <summary>
      /// The create and delete methods below do nothing, so CableInstance and
      /// CircuitBreakerInstance change only through their setters.
      /// </summary>
      public void CreateCableInstance(ICable cable)
      {
      }

      public void CreateCircuitBreakerInstance(ISwitchDisconnector circuitBreaker)
      {
      }

      public void DeleteCable()
      {
      }

      public void DeleteCircuitBreaker()
      {
      }
   }
}
