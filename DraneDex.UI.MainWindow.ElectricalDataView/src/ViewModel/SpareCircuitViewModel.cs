/*
 * Exposes the selected circuit's spare/space state, its balance flags and its apparent loads for
 * binding. When the base class reports a new circuit selection, the derived properties are
 * re-announced and the balance flags are seeded from the circuit. `IsBalancedLoad` writes through
 * to three-phase circuits. `CircuitApparentLoad` asks the calculator to recompute the parent
 * loads.
 */
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Controllers.Events;
using DraneDex.UI.Helpers.ViewModels;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    public class SpareCircuitViewModel : BaseElectricalViewModel
    {
        #region Constructors

        /// <summary>
        /// Passes the base the current value of the static `_instance`, then points `_instance` at
        /// the new object.
        /// </summary>
        public SpareCircuitViewModel() : base(Model.Interfaces.Electrical.ElectricalType.ElectricalCircuit, _instance)
        {
            _instance = this;
        }

        #endregion

        #region Change event handlers

        protected override void OnSelectedElectricalCircuitChanged(object sender, SelectedElectricalCircuitChangedArgs args)
        {
            base.OnSelectedElectricalCircuitChanged(sender, args);
            OnPropertyChanged(nameof(ElectricalCircuit));
            OnPropertyChanged(nameof(CircuitDescription));
            OnPropertyChanged(nameof(IsSpare));

            // One-phase circuits are always treated as balanced. Otherwise the model's flag goes
            // through the IsBalancedLoad setter, which writes it back and sets
            // IsBalancedApparentLoad.
            if (ElectricalCircuit.PowerElectrical.IsOnePhase)
            {
                IsBalancedApparentLoad = true;
            }
            else
            {
                IsBalancedLoad = ElectricalCircuit.PowerElectrical.ThreePhases.IsBalancedLoad;
            }
        }

        #endregion

        #region Properties

        private static SpareCircuitViewModel _instance;
        private bool _isBalancedLoad;
        private bool _isBalancedApparentLoad;
        private double _circuitApparentLoad3;
        private double _circuitApparentLoad2;
        private double _circuitApparentLoad1;
        private double _circuitApparentLoad;

        /// <summary>
        /// Gives the info text for Space or Spare circuits and null for any other type.
        /// </summary>
        public string CircuitDescription
        {
            get
            {
                switch(ElectricalCircuit.CircuitType)
                {
                    case Model.Interfaces.Electrical.Enums.CircuitType.Space:
                        return Resources.Common.UserInterface.DialogTexts.InfoSpaceCircuit;
                    case Model.Interfaces.Electrical.Enums.CircuitType.Spare:
                        return Resources.Common.UserInterface.DialogTexts.InfoSpareCircuit;
                    default:
                        return null;
                }
            }
        }

        public bool IsSpare => ElectricalCircuit.CircuitType == Model.Interfaces.Electrical.Enums.CircuitType.Spare;

        public bool IsBalancedLoad
        {
            get => _isBalancedLoad;
            set
            {
                _isBalancedLoad = value;
                OnPropertyChanged();

                // The notification is raised before this check, so a one-phase circuit updates the
                // bound view but never touches the model or the apparent-load flags.
                if (ElectricalCircuit.PowerElectrical.IsOnePhase)
                {
                    return;
                }
                ElectricalCircuit.PowerElectrical.ThreePhases.IsBalancedLoad = IsBalancedLoad;
                IsBalancedApparentLoad = IsBalancedLoad;
            }
        }
        public bool IsBalancedApparentLoad
        {
            get => _isBalancedApparentLoad;
            set
            {
                _isBalancedApparentLoad = value;
                // Keeps IsUnbalancedApparentLoad the negation of this flag. That property has no
                // notification of its own, so it is raised here.
                IsUnbalancedApparentLoad = !IsBalancedApparentLoad;

                OnPropertyChanged();
                OnPropertyChanged(nameof(IsUnbalancedApparentLoad));
            }
        }
        public bool IsUnbalancedApparentLoad { get; set; }

        public double CircuitApparentLoad
        {
            get => _circuitApparentLoad;
            set
            {
                _circuitApparentLoad = value;
                OnPropertyChanged();
                // Only stores the value locally, then recomputes parent loads from the circuit's
                // own PowerElectrical.
                SytaDorController.ElectricalCalculator.CalculateParentLoads(ElectricalCircuit.PowerElectrical);
            }
        }
        /// <summary>
        /// The three per-phase loads only store and notify; they trigger no recalculation.
        /// </summary>
        public double CircuitApparentLoad1
        {
            get => _circuitApparentLoad1;
            set
            {
                _circuitApparentLoad1 = value;
                OnPropertyChanged();
            }
        }
        public double CircuitApparentLoad2
        {
            get => _circuitApparentLoad2;
            set
            {
                _circuitApparentLoad2 = value;
                OnPropertyChanged();
            }
        }
        public double CircuitApparentLoad3
        {
            get => _circuitApparentLoad3;
            set
            {
                _circuitApparentLoad3 = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
