/*
 * Keeps the chosen column mode of the circuits table in step with a stored setting and turns it
 * into a set of per-column visibility flags. Choosing a mode writes it back to
 * `SettingColumnMode.CurrentValue` and recomputes every flag in `SetColumnsVisibility`. `IsPower`
 * also feeds that computation, so power-dependent columns appear only when it is true. Each flag
 * raises its own change notification, and only when its value actually flips.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using DraneDex.Model.Interfaces.Enums.Settings;
using DraneDex.Resources.View.Base.ViewModels;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    public class ColumnModeViewModel : BaseViewModel
    {
        #region Fields

        private ObservableCollection<CircuitsColumnMode> _columnModes;
        private CircuitsColumnMode _selectedColumnMode;

        /// <summary>
        /// One flag per column group, written only by SetColumnsVisibility; bound views read them
        /// to show or hide the matching columns.
        /// </summary>
        private bool _additionalDevices;
        private bool _cableCalculation;
        private bool _cableLength;
        private bool _cableType;
        private bool _cable;
        private bool _calculationParameters;
        private bool _circuitBreakerType;
        private bool _circuitBreaker;
        private bool _current;

        /// <summary>
        /// Starts false, so the visibility computed in the constructor hides every power-dependent
        /// column until IsPower is set to true.
        /// </summary>
        private bool _isPower;

        #endregion

        #region Constructors

        public ColumnModeViewModel()
        {
            // Offers every value the enum defines as a choice, in declaration order.
            ColumnModes = new ObservableCollection<CircuitsColumnMode>(Enum.GetValues(typeof(CircuitsColumnMode)).OfType<CircuitsColumnMode>());
            // Goes through the property rather than the field, so the flags are computed once at
            // construction from the stored mode.
            SelectedColumnMode = SettingColumnMode.CurrentValue;
        }

        #endregion

        #region Properties

        public ObservableCollection<CircuitsColumnMode> ColumnModes
        {
            get { return _columnModes; }
            set
            {
                _columnModes = value;
                OnPropertyChanged();
            }
        }

        public CircuitsColumnMode SelectedColumnMode
        {
            get { return _selectedColumnMode; }
            set
            {
                // The field must be assigned first because SetColumnsVisibility switches on
                // SelectedColumnMode. The setting is written before the switch, so a mode the
                // switch rejects is already stored when the exception leaves the setter, and no
                // change is raised.
                _selectedColumnMode = value;
                SettingColumnMode.CurrentValue = SelectedColumnMode;
                SetColumnsVisibility();
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Raises no change of its own. Every set recomputes all flags even when the value is
        /// unchanged; the flag setters drop notifications that would change nothing.
        /// </summary>
        public bool IsPower
        {
            get { return _isPower; }
            set
            {
                _isPower = value;
                SetColumnsVisibility();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps the mode to a fixed pattern of columns in which the power-dependent ones copy
        /// IsPower. For example, Cable with IsPower false shows only Cable, CableType and
        /// CableLength; with IsPower true it also shows Current and CableCalculation.
        /// </summary>
        private void SetColumnsVisibility()
        {
            switch (SelectedColumnMode)
            {
                case CircuitsColumnMode.All:
                    CalculationParameters = IsPower;
                    Current = IsPower;
                    Cable = true;
                    CableType = true;
                    CableLength = true;
                    CircuitBreaker = IsPower;
                    CircuitBreakerType = IsPower;
                    AdditionalDevices = true;
                    CableCalculation = IsPower;
                    break;
                // Only IsPower-driven columns remain, so with IsPower false this mode shows no
                // column at all.
                case CircuitsColumnMode.PowerCalculation:
                    CalculationParameters = IsPower;
                    Current = IsPower;
                    Cable = false;
                    CableType = false;
                    CableLength = false;
                    CircuitBreaker = false;
                    CircuitBreakerType = false;
                    AdditionalDevices = false;
                    CableCalculation = IsPower;
                    break;
                case CircuitsColumnMode.Cable:
                    CalculationParameters = false;
                    Current = IsPower;
                    Cable = true;
                    CableType = true;
                    CableLength = true;
                    CircuitBreaker = false;
                    CircuitBreakerType = false;
                    AdditionalDevices = false;
                    CableCalculation = IsPower;
                    break;
                // CableType stays visible here even without power, while the breaker columns need
                // IsPower.
                case CircuitsColumnMode.CircuitBreaker:
                    CalculationParameters = false;
                    Current = IsPower;
                    Cable = false;
                    CableType = true;
                    CableLength = false;
                    CircuitBreaker = IsPower;
                    CircuitBreakerType = IsPower;
                    AdditionalDevices = false;
                    CableCalculation = IsPower;
                    break;
                // Like CircuitBreaker, but CableLength is shown and CircuitBreaker itself is
                // hidden.
                case CircuitsColumnMode.CircuitParameters:
                    CalculationParameters = false;
                    Current = IsPower;
                    Cable = false;
                    CableType = true;
                    CableLength = true;
                    CircuitBreaker = false;
                    CircuitBreakerType = IsPower;
                    AdditionalDevices = false;
                    CableCalculation = IsPower;
                    break;
                // Any value outside the five handled cases throws, and the exception reaches
                // whoever set SelectedColumnMode.
                default:
                    throw new ArgumentOutOfRangeException(nameof(SelectedColumnMode), SelectedColumnMode, null);
            }
        }

        #endregion

        #region Column Mode Properties

        /// <summary>
        /// Each flag setter returns early on an equal value, so recomputing all flags only notifies
        /// the columns that really change.
        /// </summary>
        public bool AdditionalDevices
        {
            get => _additionalDevices;
            set
            {
                if (_additionalDevices == value)
                    return;
                _additionalDevices = value;
                OnPropertyChanged();
            }
        }

        public bool CableCalculation
        {
            get => _cableCalculation;
            set
            {
                if (_cableCalculation == value)
                    return;
                _cableCalculation = value;
                OnPropertyChanged();
            }
        }

        public bool CableLength
        {
            get => _cableLength;
            set
            {
                if (_cableLength == value)
                    return;
                _cableLength = value;
                OnPropertyChanged();
            }
        }

        public bool CableType
        {
            get => _cableType;
            set
            {
                if (_cableType == value) 
                    return;
                _cableType = value;
                OnPropertyChanged();
            }
        }

        public bool Cable
        {
            get => _cable;
            set
            {
                if (_cable == value)
                    return;
                _cable = value;
                OnPropertyChanged();
            }
        }

        public bool CalculationParameters
        {
            get => _calculationParameters;
            set
            {
                if (_calculationParameters == value)
                    return;
                _calculationParameters = value;
                OnPropertyChanged();
            }
        }

        public bool CircuitBreakerType
        {
            get => _circuitBreakerType;
            set
            {
                if (_circuitBreakerType == value)
                    return;
                _circuitBreakerType = value;
                OnPropertyChanged();
            }
        }

        public bool CircuitBreaker
        {
            get => _circuitBreaker;
            set
            {
                if (_circuitBreaker == value)
                    return;
                _circuitBreaker = value;
                OnPropertyChanged();
            }
        }

        public bool Current
        {
            get => _current;
            set
            {
                if (_current == value)
                    return;
                _current = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
