/*
 * Holds the cable, the circuit breaker and the extra devices of one electrical element, and keeps
 * the circuit's calculations, warnings and JSON snapshot in step with them. Cable data is stored
 * only by containers whose element is a circuit; containers of elements and panels read it from
 * their circuit's container and ignore writes. Changing the cable or the cable count recomputes
 * the permissible current and the circuit parameters. Changing the breaker updates host-device
 * parameters, breaker warnings and collection subscriptions. JSON refresh is skipped while
 * RefreshDevicesLock is locked.
 */
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Model.Elements.Electrical.Helpers;
using DraneDex.Model.Elements.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;

namespace DraneDex.Model.Elements.Common
{
  public class ElectricalDeviceContainer : NotifyPropertyChanged, IElectricalDeviceContainer
  {
    #region Private

    private string _devicesAsJson;
    private ISwitchDisconnectorInstance _circuitBreakerInstance;
    private string _circuitBreakerDesignation;
    private IDeviceInstance _cableInstance;
    private string _cableType;
    private string _cableName;
    private string _cableCoresSection;
    private double _cableDiameter;
    /// <summary>
    /// Used only by circuits; it stays 0 in containers of other element types because the setter
    /// ignores them.
    /// </summary>
    private int _cablesCount;

    /// <summary>
    /// Looked up from the global controller on every access rather than cached.
    /// </summary>
    private static IElectricalCalculator ElectricalCalculator 
      => ElementsController.SytaDorController.InstanceElectricalCalculator;

    #endregion

    public ElectricalDeviceContainer(IElectrical electrical)
    {
      // ReferenceElectrical must be set before the CablesCount assignment below, since that setter
      // reads ElectricalType.
      ReferenceElement = electrical;
      ReferenceElectrical = electrical;

      AdditionalDevices = new ObservableCollection<IDeviceInstance>();
      AuxiliaryDevices = new ObservableCollection<IDeviceInstance>();

      // Breaker device collections raise the same AdditionalDevicesAsString notice through
      // OnBreakerDevicesChanged.
      AdditionalDevices.CollectionChanged += (sender, args) =>
        OnPropertyChanged(nameof(AdditionalDevicesAsString));

      AuxiliaryDevices.CollectionChanged += (sender, args) =>
        OnPropertyChanged(nameof(AdditionalDevicesAsString));

      // Прочие параметры.
      CablesCount = 1;
      // Runs after CablesCount = 1. For a circuit, that assignment sets the field while no cable
      // exists yet, so it raises no notice; for other element types it is ignored.
      PropertyHelper.SubscribeUpdateProperties(this);
    }


    #region Общее

    /// <summary>
    /// Ссылка на электрический элемент.
    /// </summary>
    public IElectrical ReferenceElectrical { get; set; }
    
    public int Id => ReferenceElement.Id;

    public string Name
    {
      get => ReferenceElement.Name;
      // Assignments are discarded; the name always comes from ReferenceElement.
      set { }
    }

    /// <summary>
    /// Ссылка на элемент с электричеством.
    /// </summary>
    public IElement ReferenceElement { get; }

    /// <summary>
    /// Все доступные для работы устройства.
    /// </summary>
    public IList<IDevice> HostedDevices { get; set; }

    /// <summary>
    /// Все устройства.
    /// </summary>
    public IEnumerable<IDeviceInstance> AllDeviceInstances =>
      ElectricalDeviceContainerHelper.GetAllDeviceInstances(this);

    /// <summary>
    /// Строка дополнительных устройств.
    /// </summary>
    public string AdditionalDevicesAsString =>
      DeviceContainerHelper.GetAdditionalDevicesAsString(this);

    #endregion


    #region Вспомогательные устройства

    /// <summary>
    /// Дополнительные устройства.
    /// </summary>
    public ObservableCollection<IDeviceInstance> AdditionalDevices { get; }
    /// <summary>
    /// Вспомогательные устройства.
    /// </summary>
    public ObservableCollection<IDeviceInstance> AuxiliaryDevices { get; }


    /// <summary>
    /// Serializers that honour the ShouldSerialize pattern, such as Json.NET, omit the collection
    /// when it is empty.
    /// </summary>
    public bool ShouldSerializeAdditionalDevices() => 
      AdditionalDevices?.Any() ?? false;

    public bool ShouldSerializeAuxiliaryDevices() => 
      AuxiliaryDevices?.Any() ?? false;


    /// <summary>
    /// Добавить дополнительное устройство.
    /// </summary>
    public void AddAdditionalDevice(IDeviceInstance deviceInstance)
    {
      AdditionalDevices.Add(deviceInstance);
      // Add raises CollectionChanged before Owner is assigned, so handlers see the instance before
      // this container is its owner.
      deviceInstance.Owner = this;
    }

    /// <summary>
    /// Добавить вспомогательное устройство.
    /// </summary>
    public void AddAuxiliaryDevice(IDeviceInstance deviceInstance)
    {
      AuxiliaryDevices.Add(deviceInstance);
      deviceInstance.Owner = this;
    }

    #endregion


    #region DevicesAsJson

    /// <summary>
    /// Устройства в виде Json.
    /// </summary>
    public string DevicesAsJson
    {
      get => _devicesAsJson;
      set
      {
        if (value == _devicesAsJson) return;
        _devicesAsJson = value;
        OnPropertyChanged(nameof(DevicesAsJson));
      }
    }

    /// <summary>
    /// Обновить устройства в виде Json.
    /// </summary>
    public void RefreshDevicesAsJson() => 
      ElementsController.SytaDorController.InstanceDeviceToJsonConverter.Convert(this);

    #endregion


    #region Методы

    public IEnumerable<string> GetDeviceIds() => 
      DeviceContainerHelper.GetDeviceIds(this);

    public IEnumerable<IDevice> GetAllDevices() => 
      DeviceContainerHelper.GetAllDevices(this);

    public int GetAllModulesNumber(ModuleType moduleType) => 
      DeviceContainerHelper.GetAllModulesNumber(this, moduleType);

    #endregion
    

    #region Кабель

    /// <summary>
    /// Кабель.
    /// </summary>
    public ICable Cable => CableInstance?.Device as ICable;


    /// <summary>
    /// Экземпляр кабеля.
    /// </summary>
    public IDeviceInstance CableInstance
    {
      // A circuit returns its own field; elements and panels read their circuit's container and
      // get null when the element has no circuit.
      get =>
        ReferenceElectrical.ElectricalType == ElectricalType.ElectricalCircuit
          ? _cableInstance
          : GetElectricalCircuit(ReferenceElectrical)?.Devices.CableInstance;

      // Writes from non-circuit containers are ignored; CreateCableInstance forwards such requests
      // to the circuit's container instead.
      set
      {
        // Условия выхода из сеттера.
        if (ReferenceElectrical.ElectricalType != ElectricalType.ElectricalCircuit || Equals(value, _cableInstance))
          return;

        var electricalCircuit = ReferenceElectrical.AsElectricalCircuit;

        // Stored first so that Cable, SetCableParameters and the calculations below all see the
        // new cable.
        _cableInstance = value;

        // For a single-core cable, a count at or below the phase count is raised to phases plus
        // two, e.g. 1 becomes 5 with 3 phases or 3 with 1 phase. EstimateCablesCount returns 1 for
        // single-core cables when the count is 3 on a one-phase power element or 4 or more on
        // three phases. Because the new cable is already stored, the CablesCount setter also runs
        // its own length update and recalculation.
        if (Cable?.Cores == 1 && CablesCount <= (int)ReferenceElectrical.PowerElectrical.PhasesNumber)
          CablesCount = (int)ReferenceElectrical.PowerElectrical.PhasesNumber + 2;

        SetCableParameters(Cable);
        // The permissible current reduction is set before the circuit calculation, the same order
        // the CablesCount setter uses.
        PowerElectricalHelper.SetCurrentCablePermissibleReducing(electricalCircuit);
        ElectricalCalculator.CalculateCircuitParameters(electricalCircuit);

        if (!RefreshDevicesLock.Locked)
          RefreshDevicesAsJson();

        // A null cable has no owner to set. The setter only gets here for circuits, so the getter
        // returns the newly stored field.
        if (CableInstance != null)
          CableInstance.Owner = this;

        OnPropertyChanged(nameof(CableInstance));
        OnPropertyChanged(nameof(Cable));
        OnPropertyChanged(nameof(EstimateCablesCount));
        ReferenceElectrical.PowerElectrical.RefreshCircuitParameters();
      }
    }


    /// <summary>
    /// Количество кабелей.
    /// </summary>
    public int CablesCount
    {
      // A non-circuit container reports its circuit's count, or 1 when the element has no circuit.
      get => 
        ReferenceElectrical.ElectricalType != ElectricalType.ElectricalCircuit
          ? GetElectricalCircuit(ReferenceElectrical)?.Devices.CablesCount ?? 1
          : _cablesCount;
        
      set
      {
        // Условия выхода из сеттера.
        if (ReferenceElectrical.ElectricalType != ElectricalType.ElectricalCircuit || value == _cablesCount)
          return;

        // The previous count is kept so SpecifyCableLength receives both the old and the new
        // count.
        var lastValue = _cablesCount;
        var electricalCircuit = ReferenceElectrical.AsElectricalCircuit;

        _cablesCount = value;

        // With no cable, only the field changes: there is no length update, no recalculation and
        // no change notice.
        if (Cable == null)
          return;

        DeviceContainerHelper.SpecifyCableLength(electricalCircuit, lastValue, value);
        PowerElectricalHelper.SetCurrentCablePermissibleReducing(electricalCircuit);
        ElectricalCalculator.CalculateCircuitParameters(electricalCircuit);

        OnPropertyChanged(nameof(CablesCount));
        OnPropertyChanged(nameof(EstimateCablesCount));
      }
    }


    /// <summary>
    /// Получить электрическую цепь.
    /// </summary>
    private IElectricalCircuit GetElectricalCircuit(IElectrical electrical)
    {
      // Returns null whenever AsElectricalElement gives null.
      var electricalElement = electrical.AsElectricalElement;
      if (electricalElement == null)
        return null;

      return electricalElement.ElectricalCircuit;
    }

    /// <summary>
    /// Задать параметры кабеля.
    /// </summary>
    public void SetCableParameters(ICable cable)
    {
      // A null cable resets the display fields to 0 and empty strings; otherwise 3 cores of 2.5,
      // for example, give CableCoresSection "3×2.5".
      if (cable != null)
      {
        CableDiameter = cable.Diameter;
        CableName = cable.Product.Name;
        CableType = cable.Product.Type;
        CableCoresSection = $"{cable.Cores}×{cable.SectionCore}";
      }
      else
      {
        CableDiameter = 0;
        CableName = string.Empty;
        CableType = string.Empty;
        CableCoresSection = string.Empty;
      }
    }


    /// <summary>
    /// Оцененное количество кабелей.
    /// </summary>
    public int EstimateCablesCount => Cable?.Cores == 1 &&
      ((ReferenceElectrical.IsPower && ReferenceElectrical.PowerElectrical.IsOnePhase && CablesCount == 3) ||
      (ReferenceElectrical.PowerElectrical.IsThreePhases && CablesCount >= 4))
        ? 1
        : CablesCount;


    /// <summary>
    /// Диаметр кабеля.
    /// </summary>
    public double CableDiameter
    {
      get => _cableDiameter;
      set
      {
        if (value.Equals(_cableDiameter)) return;
        _cableDiameter = value;
        OnPropertyChanged(nameof(CableDiameter));
      }
    }

    /// <summary>
    /// Кабель - количество и сечение жил.
    /// </summary>
    public string CableCoresSection
    {
      get => _cableCoresSection;
      set
      {
        if (value == _cableCoresSection) return;
        _cableCoresSection = value;
        OnPropertyChanged(nameof(CableCoresSection));
      }
    }

    /// <summary>
    /// Название кабеля.
    /// </summary>
    public string CableName
    {
      get => _cableName;
      set
      {
        if (value == _cableName) return;
        _cableName = value;
        OnPropertyChanged(nameof(CableName));
      }
    }

    /// <summary>
    /// Тип кабеля.
    /// </summary>
    public string CableType
    {
      get => _cableType;
      set
      {
        if (value == _cableType) return;
        _cableType = value;
        OnPropertyChanged(nameof(CableType));
      }
    }

    #endregion


    #region Автомат защиты

    /// <summary>
    /// Автомат защиты.
    /// </summary>
    public ISwitchDisconnector CircuitBreaker => CircuitBreakerInstance?.SwitchDisconnector;

    /// <summary>
    /// Экземпляр автомата защиты.
    /// </summary>
    public ISwitchDisconnectorInstance CircuitBreakerInstance
    {
      get => _circuitBreakerInstance;
      set
      {
        if (Equals(value, _circuitBreakerInstance)) 
          return;

        // Called before the field changes, so the helper still sees the old breaker in the
        // container alongside the new value.
        ElectricalDeviceContainerHelper.SetExistAdditionalDevices(this, value);

        // Detaching the old breaker's handlers stops its collections from raising notices on this
        // container.
        if (_circuitBreakerInstance != null)
        {
          _circuitBreakerInstance.AdditionalDevices.CollectionChanged -= OnBreakerDevicesChanged;
          _circuitBreakerInstance.AuxiliaryDevices.CollectionChanged -= OnBreakerDevicesChanged;
        }

        // Изменить автомат защиты
        _circuitBreakerInstance = value;

        if (!RefreshDevicesLock.Locked)
          RefreshDevicesAsJson();

        // The null-conditional skips the call when no controller is set. FileLoadException and
        // FileNotFoundException are swallowed so the breaker change still completes; other
        // exceptions propagate.
        try
        {
          ElementsController.SytaDorController?.InstanceHostDevicesController.SetDeviceParameters(ReferenceElectrical);
        }
        catch (FileLoadException) { }
        catch (FileNotFoundException) { }

        if (ReferenceElectrical.ElectricalType == ElectricalType.ElectricalCircuit)
          PowerWarningHelper.CheckCircuitBreaker(ReferenceElectrical.AsElectricalCircuit);

        OnPropertyChanged(nameof(CircuitBreakerInstance));
        OnPropertyChanged(nameof(CircuitBreaker));

        // Owner and subscriptions are attached after the notices and only when a breaker is
        // present; a null assignment stops here with nothing subscribed.
        if (CircuitBreakerInstance == null)
          return;

        CircuitBreakerInstance.Owner = this;

        CircuitBreakerInstance.AdditionalDevices.CollectionChanged += OnBreakerDevicesChanged;

        CircuitBreakerInstance.AuxiliaryDevices.CollectionChanged += OnBreakerDevicesChanged;
      }
    }

    /// <summary>
    /// Changes inside the breaker's own device lists also invalidate AdditionalDevicesAsString.
    /// </summary>
    private void OnBreakerDevicesChanged(object sender, NotifyCollectionChangedEventArgs args) =>
      OnPropertyChanged(nameof(AdditionalDevicesAsString));


    /// <summary>
    /// Обозначение Автомата защиты.
    /// </summary>
    public string CircuitBreakerDesignation
    {
      get => _circuitBreakerDesignation;
      set
      {
        if (value == _circuitBreakerDesignation) return;
        _circuitBreakerDesignation = value;
        OnPropertyChanged(nameof(CircuitBreakerDesignation));

        // After the notice, the designation is pushed to the host-device controller.
        // CircuitBreaker may be null at this point, and the same two file exceptions are ignored.
        try
        {
          ElementsController.SytaDorController.InstanceHostDevicesController
            .SetPowerElectricalDevicesDesignation(this, CircuitBreaker);
        }
        catch (FileLoadException) { }
        catch (FileNotFoundException) { }
      }
    }

    #endregion


    #region Методы

    /// <summary>
    /// A circuit creates the instance itself. Elements and panels forward to their circuit's
    /// container, which then takes the circuit branch, and do nothing when they have no circuit. A
    /// null cable clears the cable, and any other type throws.
    /// </summary>
    public void CreateCableInstance(ICable cable)
    {
      switch (ReferenceElectrical.ElectricalType)
      {
        case ElectricalType.ElectricalCircuit:
          // The instance gets the negated container Id, e.g. -7 for Id 7.
          CableInstance = cable?.CreateDeviceInstance(-Id);
          break;

        case ElectricalType.ElectricalElement:
        case ElectricalType.ElectricalPanel:
          var electricalCircuit = ReferenceElectrical.AsElectricalElement?.ElectricalCircuit;

          electricalCircuit?.Devices
            .CreateCableInstance(cable);

          break;
          
        default:
          throw new ArgumentOutOfRangeException(nameof(ReferenceElectrical.ElectricalType),
            ReferenceElectrical.ElectricalType, new ArgumentOutOfRangeException().Message);
      }
    }

    /// <summary>
    /// circuitBreaker must not be null. An instance that is not an ISwitchDisconnectorInstance
    /// becomes null and so clears the breaker.
    /// </summary>
    public void CreateCircuitBreakerInstance(ISwitchDisconnector circuitBreaker) =>
      CircuitBreakerInstance = circuitBreaker.CreateDeviceInstance(-Id) as ISwitchDisconnectorInstance;

    /// <summary>
    /// Has an effect only on circuit containers, since the CableInstance setter ignores other
    /// types.
    /// </summary>
    public void DeleteCable() => 
      CableInstance = null;
    
    /// <summary>
    /// Goes through the setter, so the old handlers are detached and the breaker warnings are
    /// rechecked.
    /// </summary>
    public void DeleteCircuitBreaker() => CircuitBreakerInstance = null;

    #endregion
    
  }
}
