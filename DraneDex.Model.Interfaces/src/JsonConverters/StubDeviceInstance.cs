/*
 * Implements only IDeviceInstance. It carries a device's name, linked device, product, model,
 * owner and mounting location plus two nested device lists, with no setting or breaker members.
 * The constructor prepares the lists, properties simply hold what the reader assigns, and every
 * method throws NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Interfaces.JsonConverters
{
   [ExcludeFromCodeCoverage]
   public class StubDeviceInstance : IDeviceInstance
   {
      public StubDeviceInstance()
      {
         // A device whose saved data lists no nested devices still exposes these as empty lists
         // with Count 0, not null.
         AdditionalDevices = new ObservableCollection<IDeviceInstance>();
         AuxiliaryDevices = new ObservableCollection<IDeviceInstance>();
      }

      #region Implementation of IElement

      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Get-only and never assigned, so Id is 0 for every instance of this type.
      /// </summary>
      public int Id { get; }
      public string Name { get; set; }

      #endregion

      #region Implementation of IDeviceInstance

      public ObservableCollection<IDeviceInstance> AdditionalDevices { get; set; }
      public ObservableCollection<IDeviceInstance> AuxiliaryDevices { get; set; }
      /// <summary>
      /// These five are plain auto-properties. Assigning one has no side effects, and each stays
      /// null until the reader sets it.
      /// </summary>
      public IDevice Device { get; set; }
      public IProduct Product { get; set; }
      public IProductModel ProductModel { get; set; }
      public IElement Owner { get; set; }
      public IMountingLocation MountingLocation { get; set; }

      #endregion

      #region Implementation of IDeviceInstance

      public string GetIdsDeviceAsString()
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Because all the add and insert methods throw, the only way to change the nested lists on
      /// this type is through the AdditionalDevices and AuxiliaryDevices collections themselves.
      /// </summary>
      public void AddAdditionalDevice(IDeviceInstance deviceInstance)
      {
         throw new NotImplementedException();
      }

      public void AddAuxiliaryDevice(IDeviceInstance deviceInstance)
      {
         throw new NotImplementedException();
      }

      public void AddAdditionalDevices(IList<IDeviceInstance> deviceInstances)
      {
         throw new NotImplementedException();
      }

      public void AddAuxiliaryDevices(IList<IDeviceInstance> deviceInstances)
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

      #region Implementation of IDeviceInstance

      /// <summary>
      /// Newtonsoft.Json invokes these by name while writing, so serialising this object would
      /// raise their exception.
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
   }
}
