using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Devices.Settings;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using Newtonsoft.Json;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Per-load-class settings for cable choice, neutral handling and three setting variants; the
    /// variants are always held as exactly three items addressed by index 0 to 2.
    /// </summary>
    public class LoadClassificationSettings : Element, ILoadClassificationSettings
    {
        readonly SytaDorLoadClassification _sytaDorLoadClassification;
        ObservableCollection<IProductModel> _powerCables;
        private IProductModel _powerCable;
        private ObservableCollection<IDeviceInstance> _additionalPowerDevices;
        private double _cableSection;
        private double _minCableSection;
        private bool _neutralCore;
        private bool _breakNeutral;

        #region Properties

        #region ILoadClassificationSettings
        /// <summary>
        /// Parameterless constructor for Newtonsoft.Json; id is -1 and no load classification is
        /// kept, so a clone of a deserialized instance passes null to the other constructor.
        /// </summary>
        [JsonConstructor]
        public LoadClassificationSettings() : base(-1, string.Empty)
        {
            // Three variants numbered 1 to 3 are created up front because the
            // LoadClassSettingVariant1..3 properties and Clone index them directly and would throw
            // on a shorter list.
            LoadClassSettingVariants = new ObservableCollection<ILoadClassSettingVariant>()
            {
                new LoadClassSettingVariant(1),
                new LoadClassSettingVariant(2),
                new LoadClassSettingVariant(3),
            };
        }

        /// <summary>
        /// Создание нового экземпляра <see cref="LoadClassificationSettings"/>
        /// </summary>
        /// <param name="sytaDorLoadClassification">Классификация нагрузки бим</param>
        public LoadClassificationSettings(SytaDorLoadClassification sytaDorLoadClassification) : base(sytaDorLoadClassification?.Id ?? -1, sytaDorLoadClassification?.Name ?? string.Empty)
        {
            _sytaDorLoadClassification = sytaDorLoadClassification;
            // New settings default to having a neutral core; the JSON constructor leaves it false,
            // and ShouldSerializeNeutralCore writes it only when true.
            NeutralCore = true;
            LoadClassSettingVariants = new ObservableCollection<ILoadClassSettingVariant>()
            {
                new LoadClassSettingVariant(1),
                new LoadClassSettingVariant(2),
                new LoadClassSettingVariant(3),
            };
        }

        /// <summary>
        /// Replacing the collection with one of fewer than three items makes these accessors throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ILoadClassSettingVariant LoadClassSettingVariant1
        {
            get => LoadClassSettingVariants[0];
            set => LoadClassSettingVariants[0] = value;
        }

        public ILoadClassSettingVariant LoadClassSettingVariant2 
        {
            get => LoadClassSettingVariants[1];
            set => LoadClassSettingVariants[1] = value;
        }

        public ILoadClassSettingVariant LoadClassSettingVariant3 
        {
            get => LoadClassSettingVariants[2];
            set => LoadClassSettingVariants[2] = value;
        }

        public ObservableCollection<ILoadClassSettingVariant> LoadClassSettingVariants { get; set; }

        /// <summary>
        /// Кабели
        /// </summary>
        public ObservableCollection<IProductModel> PowerCables
        {
            get => _powerCables;
            set
            {
                _powerCables = value;
                // Every assigned list gets a placeholder model with Id -1 at index 0, and the
                // passed collection itself is changed; assigning the same collection twice adds a
                // second placeholder. A null value throws here.
                _powerCables.Insert(0, new ProductModel { Id = -1 });
                OnPropertyChanged("PowerCables");
            }
        }        

        /// <summary>
        /// Нейтраль
        /// </summary>
        public bool NeutralCore
        {
            get => _neutralCore;
            set
            {
                if (value == _neutralCore) return;
                _neutralCore = value;
                OnPropertyChanged("NeutralCore");
            }
        }

        /// <summary>
        /// Признак отправки в <see cref="Newtonsoft.Json"/> (<see cref="JsonConvert.SerializeObject(object)"/>) свойству <see cref="NeutralCore"/> для значения <see langword="true"/>
        /// </summary>
        /// <returns>Признак отправки <see cref="NeutralCore"/> в <see cref="Newtonsoft.Json"/>.</returns>
        public bool ShouldSerializeNeutralCore() => NeutralCore;

        /// <summary>
        /// Дробить нейтраль
        /// </summary>
        public bool BreakNeutral
        {
            get => _breakNeutral;
            set
            {
                if (value == _breakNeutral) return;
                _breakNeutral = value;
                OnPropertyChanged("BreakNeutral");
            }
        }

        /// <summary>
        /// Признак отправки в <see cref="Newtonsoft.Json"/> (<see cref="JsonConvert.SerializeObject(object)"/>) свойству <see cref="BreakNeutral"/> для значения <see langword="true"/>
        /// </summary>
        /// <returns>Признак отправки <see cref="BreakNeutral"/> в <see cref="Newtonsoft.Json"/>.</returns>
        public bool ShouldSerializeBreakNeutral() => BreakNeutral;

        /// <summary>
        /// Выбранный кабель произвоства
        /// </summary>
        public IProductModel PowerCable
        {
            get => _powerCable;
            set
            {
                _powerCable = value;
                OnPropertyChanged("PowerCable");
                // The minimum section is recomputed before clamping, so switching to a cable whose
                // smallest core is larger raises CableSection to it; switching to a smaller one
                // never lowers CableSection.
                _minCableSection = GetMinSectionCablePower(_powerCable);
                if (CableSection < _minCableSection) CableSection = _minCableSection;
            }
        }

        /// <summary>
        /// Признак отправки в <see cref="Newtonsoft.Json"/> (<see cref="JsonConvert.SerializeObject(object)"/>) свойству <see cref="PowerCable"/> значения не <see langword="null"/>
        /// </summary>
        /// <returns>Признак отправки <see cref="PowerCable"/> в <see cref="Newtonsoft.Json"/>.</returns>
        public bool ShouldSerializePowerCable() => PowerCable != null;

        /// <summary>
        /// Smallest core section among the PowerCable devices of the product; 0 for a null product,
        /// null devices or no cables, which lets any section pass. Example: cores 1.5, 2.5 and 4
        /// give 1.5.
        /// </summary>
        private static double GetMinSectionCablePower(IProductModel cableProductModel)
        {
            var powerCables = cableProductModel?.Devices?.OfType<PowerCable>().ToList() ?? new List<PowerCable>();

            if (!powerCables.Any()) return 0;

            return powerCables.Min(n => n.SectionCore);
        }

        /// <summary>
        /// Выбранное сечение провода
        /// </summary>
        public double CableSection
        {
            get => _cableSection;
            set
            {
                _cableSection = value;
                // Values below the current minimum are clamped up, so the setter may store
                // something other than what was assigned. Order matters in object initializers:
                // PowerCable must be set before CableSection for the clamp to use its minimum.
                if (_cableSection < _minCableSection) _cableSection = _minCableSection;
                OnPropertyChanged("CableSection");
            }
        }

        /// <summary>
        /// Признак отправки в <see cref="Newtonsoft.Json"/> (<see cref="JsonConvert.SerializeObject(object)"/>) свойству <see cref="CableSection"/> значения больше 0
        /// </summary>
        /// <returns>Признак отправки <see cref="CableSection"/> в <see cref="Newtonsoft.Json"/>.</returns>
        public bool ShouldSerializeCableSection() => CableSection > 0;
        

        /// <summary>
        /// Created lazily on first read, so the getter never returns null.
        /// </summary>
        public ObservableCollection<IDeviceInstance> AdditionalPowerDevices => _additionalPowerDevices ?? (_additionalPowerDevices = new ObservableCollection<IDeviceInstance>());


        /// <summary>
        /// Вид обслуживания: третья категория, вторая категория, первая категория
        /// </summary>
        public string ServiceType { get; set; }

        /// <summary>
        /// Признак отправки в <see cref="Newtonsoft.Json"/> (<see cref="JsonConvert.SerializeObject(object)"/>) свойству <see cref="ServiceType"/> значения не <see langword="null"/> или не пустой строки
        /// </summary>
        /// <returns>Признак отправки <see cref="ServiceType"/> в <see cref="Newtonsoft.Json"/>.</returns>
        public bool ShouldSerializeServiceType() => !string.IsNullOrEmpty(ServiceType);

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Создает и возвращает копию текущего экземпляра.
        /// </summary>
        /// <returns>Экземпляр объекта, который является копией этого экземпляра.</returns>
        public object Clone() => Clone(Id);

        /// <summary>
        /// Создает новый объект, который является копией текущего экземпляра.
        /// В клон вносятся изменения из <paramref name="newId"/>, из текущего экземпляра на основе которого и создается клон.
        /// </summary>
        /// <param name="newId">Новый идентификатор копии текущего экземпляра</param>
        /// <returns>Экземпляр объекта, который является копией этого экземпляра.</returns>
        public object Clone(int newId) => new LoadClassificationSettings(_sytaDorLoadClassification)
        {
            Id = newId,
            PowerCable = PowerCable,
            LoadClassSettingVariants = new ObservableCollection<ILoadClassSettingVariant>()
            {
                (LoadClassSettingVariant)LoadClassSettingVariants[0].Clone(),
                (LoadClassSettingVariant)LoadClassSettingVariants[1].Clone(),
                (LoadClassSettingVariant)LoadClassSettingVariants[2].Clone(),
            },
            NeutralCore = NeutralCore,
            BreakNeutral = BreakNeutral,
            CableSection = CableSection,
            ServiceType = ServiceType
            
        };

        #endregion
    }
}
