/*
 * A load-class setting variant the reader can populate. Every contract property is a settable
 * auto-property. Clone, the circuit-breaker model setter, the ShouldSerialize hooks and the
 * model-id lookup throw NotImplementedException.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Interfaces.JsonConverters
{
   public class StubLoadClassSettingVariant : ILoadClassSettingVariant
   {
      #region Implementation of ILoadClassSettingVariant

      public int Index { get; set; }
      public double VariantCurrent { get; set; }
      /// <summary>
      /// Not initialised, so this stays null unless the saved data supplies an array, in which case
      /// the reader creates the collection.
      /// </summary>
      public ObservableCollection<IDeviceSettingInstance> AdditionalDeviceSettings { get; set; }
      public IProductModel CircuitBreakerModel { get; set; }
      public ICircuitBreakerSettingInstance CircuitBreakerSettingInstance { get; set; }
      public bool IsEnabled { get; set; }

      #endregion

      #region Implementation of ICloneable

      public object Clone() { throw new NotImplementedException(); }

      #endregion

      #region Implementation of ILoadClassSettingVariant

      public bool ShouldSerializeAdditionalDeviceSettings() { throw new NotImplementedException(); }
      /// <summary>
      /// Throws whatever breakNeutral is, so CircuitBreakerModel can only be changed through its
      /// property setter.
      /// </summary>
      public void SetCircuitBreakerModel(IProductModel productModel, bool breakNeutral)
      { throw new NotImplementedException(); }
      public bool ShouldSerializeCircuitBreakerModel() { throw new NotImplementedException(); }

      #endregion

      #region Implementation of ILoadClassSettingVariant

      public double GetAdditionalDeviceModelId(int index) { throw new NotImplementedException(); }

      #endregion

      #region Implementation of INotifyPropertyChanged

      public event PropertyChangedEventHandler PropertyChanged;

      #endregion
   }
}
