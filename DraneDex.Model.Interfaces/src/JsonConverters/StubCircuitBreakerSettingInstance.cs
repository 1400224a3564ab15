/*
 * Stands in for a circuit-breaker setting instance while a saved model is read, holding whatever
 * settable values the reader assigns. The constructor gives both device lists empty collections,
 * and plain auto-properties carry the rest. Get-only members keep their defaults. Every method
 * other than the accessors throws NotImplementedException, so after loading the object only
 * carries data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Interfaces.JsonConverters
{
   /// <summary>
   /// Keeps this class out of code-coverage measurement.
   /// </summary>
   [ExcludeFromCodeCoverage]
   public class StubCircuitBreakerSettingInstance : ICircuitBreakerSettingInstance
   {
      public StubCircuitBreakerSettingInstance()
      {
         // Both lists start empty rather than null, so code that enumerates them or adds to them
         // before any JSON value arrives sees zero items instead of failing. Under
         // Newtonsoft.Json's default reuse of existing objects, a saved array of two devices is
         // added into this same instance, giving a count of two.
         AdditionalDevices = new ObservableCollection<IDeviceInstance>();
         AuxiliaryDevices = new ObservableCollection<IDeviceInstance>();
      }

      #region Implementation of IElement

      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Id has no setter, so the reader cannot assign it and it stays 0 whatever the saved data
      /// holds.
      /// </summary>
      public int Id { get; }
      public string Name { get; set; }

      #endregion

      #region Implementation of IDeviceInstance

      public ObservableCollection<IDeviceInstance> AdditionalDevices { get; set; }
      public ObservableCollection<IDeviceInstance> AuxiliaryDevices { get; set; }

      #endregion

      #region Implementation of ICircuitBreakerSettingInstance


      /// <summary>
      /// Like DeviceSetting below, this has no setter and is never assigned here, so it always
      /// reads as null.
      /// </summary>
      public ICircuitBreakerSetting CircuitBreakerSetting { get; }

      #endregion

      #region Implementation of IDeviceInstance

      public IDevice Device { get; set; }

      #endregion

      #region Implementation of IDeviceInstance

      public IProduct Product { get; set; }
      public IProductModel ProductModel { get; set; }

      #endregion

      #region Implementation of IDeviceSettingInstance

      public IDeviceSetting DeviceSetting { get; }

      #endregion

      #region Implementation of IDeviceInstance

      public IElement Owner { get; set; }

      #endregion

      #region Implementation of IDeviceInstance

      public IMountingLocation MountingLocation { get; set; }

      #endregion

      #region Implementation of IDeviceInstance

      /// <summary>
      /// Newtonsoft.Json calls a method named ShouldSerialize plus a property name before writing
      /// that property, so serialising this object would raise the exception from here and from the
      /// three methods after it.
      /// </summary>
      public bool ShouldSerializeAdditionalDevices()
      {
         throw new NotImplementedException();
      }

      public bool ShouldSerializeAuxiliaryDevices()
      {
         throw new NotImplementedException();
      }

      public bool ShouldSerializeProduct()
      {
         throw new NotImplementedException();
      }

      public bool ShouldSerializeProductModel()
      {
         throw new NotImplementedException();
      }

      #endregion

      #region Implementation of IDeviceInstance

      public void AddAdditionalDevice(IDeviceInstance deviceInstance)
      {
         throw new NotImplementedException();
      }

      public void AddAdditionalDevices(IList<IDeviceInstance> deviceInstances)
      {
         throw new NotImplementedException();
      }

      public void AddAuxiliaryDevice(IDeviceInstance deviceInstance)
      {
         throw new NotImplementedException();
      }

      public void AddAuxiliaryDevices(IList<IDeviceInstance> deviceInstances)
      {
         throw new NotImplementedException();
      }

      public string GetIdsDeviceAsString()
      {
         throw new NotImplementedException();
      }

      #endregion

      #region Implementation of IDeviceInstance

      public void DeleteFromOwner()
      {
         throw new NotImplementedException();
      }

      #endregion

      #region Implementation of IAdditionalDeviceContainer

      public void InsertAdditionalDevice(int newIndex, IDeviceInstance newDeviceInstance)
      {
         throw new NotImplementedException();
      }

      #endregion

      #region Implementation of IAuxiliaryDeviceContainer

      public void InsertAuxiliaryDevice(int index, IDeviceInstance deviceInstance)
      {
         throw new NotImplementedException();
      }

      #endregion

      #region Implementation of ICircuitBreakerSettingInstance

      public double GetAdditionalDeviceModelId(int index)
      {
         throw new NotImplementedException();
      }

      public double GetAuxiliaryDeviceModelId(int index)
      {
         throw new NotImplementedException();
      }

      #endregion
   }
}
