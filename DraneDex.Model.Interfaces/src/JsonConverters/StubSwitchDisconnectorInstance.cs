/*
 * Gives the reader a concrete switch-disconnector instance to fill from saved data. The
 * constructor prepares the two device lists, and settable auto-properties take the loaded values,
 * including the trip unit instance. Get-only ones keep their defaults. All behaviour methods throw
 * NotImplementedException, so the object only carries values.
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
   [ExcludeFromCodeCoverage]
   public class StubSwitchDisconnectorInstance : ISwitchDisconnectorInstance
   {
      public StubSwitchDisconnectorInstance()
      {
         // Starting with empty collections means a freshly created instance reports zero
         // additional and auxiliary devices. Loaded array items are added into these same objects
         // under Newtonsoft.Json's default handling.
         AdditionalDevices = new ObservableCollection<IDeviceInstance>();
         AuxiliaryDevices = new ObservableCollection<IDeviceInstance>();
      }

      #region Implementation of ISwitchDisconnectorInstance

      /// <summary>
      /// No setter and no assignment here, so this always reads as null. The same holds for Id
      /// below, which stays 0.
      /// </summary>
      public ISwitchDisconnector SwitchDisconnector { get; }
      /// <summary>
      /// Settable, so a trip unit instance present in the saved data can be assigned. When the data
      /// has none it stays null.
      /// </summary>
      public ITripUnitInstance TripUnitInstance { get; set; }
      #endregion
      #region Implementation of IElement

      public event PropertyChangedEventHandler PropertyChanged;
      public int Id { get; }
      public string Name { get; set; }

      #endregion

      #region Implementation of IDeviceInstance

      public ObservableCollection<IDeviceInstance> AdditionalDevices { get; set; }
      public ObservableCollection<IDeviceInstance> AuxiliaryDevices { get; set; }
      public IDevice Device { get; set; }
      public IProduct Product { get; set; }
      public IProductModel ProductModel { get; set; }
      public IElement Owner { get; set; }
      public IMountingLocation MountingLocation { get; set; }

      #endregion

      #region Implementation of IDeviceInstance

      public string GetIdsDeviceAsString() { throw new NotImplementedException(); }

      public void AddAdditionalDevice(IDeviceInstance deviceInstance) { throw new NotImplementedException(); }

      public void AddAuxiliaryDevice(IDeviceInstance deviceInstance) { throw new NotImplementedException(); }
      public void AddAdditionalDevices(IList<IDeviceInstance> deviceInstances) { throw new NotImplementedException(); }
      public void AddAuxiliaryDevices(IList<IDeviceInstance> deviceInstances) { throw new NotImplementedException(); }

      #endregion

      #region Implementation of IDeviceInstance

      public void DeleteFromOwner() { throw new NotImplementedException(); }

      #endregion

      #region Implementation of IAdditionalDeviceContainer

      /// <summary>
      /// Both insert methods take a position in the target list, but they throw before the index is
      /// looked at, so no range rule applies here.
      /// </summary>
      public void InsertAdditionalDevice(int newIndex, IDeviceInstance newDeviceInstance)
      { throw new NotImplementedException(); }

      #endregion

      #region Implementation of IAuxiliaryDeviceContainer

      public void InsertAuxiliaryDevice(int index, IDeviceInstance deviceInstance)
      { throw new NotImplementedException(); }

      #endregion

      #region Implementation of IDeviceInstance

      /// <summary>
      /// These four methods follow Newtonsoft.Json's ShouldSerialize naming, so writing this object
      /// would call them and raise their exception.
      /// </summary>
      public bool ShouldSerializeAdditionalDevices() { throw new NotImplementedException(); }
      public bool ShouldSerializeAuxiliaryDevices() { throw new NotImplementedException(); }
      public bool ShouldSerializeProduct() { throw new NotImplementedException(); }
      public bool ShouldSerializeProductModel() { throw new NotImplementedException(); }

      #endregion
   }
}
