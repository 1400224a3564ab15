/*
 * Abstract view model exposing bindable wire visibility flags, brushes and dash patterns for a
 * circuit drawing. Assigning PowerElectrical runs the derived SetWires and subscribes to the
 * circuit's device collection. When the cable count or cable instance changes there, SetWires runs
 * again. Each setter raises a change notification only when the stored value actually changes.
 * Protected helpers map a Phase to the L1/L2/L3 brushes from WireStrokes, for use by SetWires
 * implementations.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.View.Base;
using DraneDex.UI.Helpers.ViewModels;
using System.Windows.Media;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel.Wires
{
    public abstract class WiresViewModel : BaseElectricalViewModel
    {
        private DoubleCollection _wire5DashArray;
        private DoubleCollection _wire4DashArray;
        private DoubleCollection _wire3DashArray;
        private Brush _wire5Brush;
        private Brush _wire4Brush;
        private Brush _wire3Brush;
        private Brush _wire2Brush;
        private Brush _wire1Brush;
        private bool _extraWire2;
        private bool _extraWire1;
        private bool _wire5;
        private bool _wire4;
        private bool _wire3;
        private bool _wire2;

        protected WiresViewModel(ElectricalType viewElectricalType, BaseElectricalViewModel instance)
            : base(viewElectricalType, instance)
        {
        }
        /// <summary>
        /// Backing field; it stays null until a derived class assigns PowerElectrical.
        /// </summary>
        private IPowerElectrical _powerElectrical;
        protected IPowerElectrical PowerElectrical
        {
            get => _powerElectrical;
            // A null value is stored, then the setter returns without calling SetWires or touching
            // subscriptions. SetWires still runs when ElectricalCircuit is null; only the
            // subscription is skipped.
            set 
            {
                _powerElectrical = value;
                if (PowerElectrical is null) return;
                SetWires();
                if (ElectricalCircuit is null) return;
                // Removing the handler before adding it keeps exactly one subscription, even when
                // PowerElectrical is assigned several times against the same Devices object.
                ElectricalCircuit.Devices.PropertyChanged -= DevicesOnPropertyChanged;
                ElectricalCircuit.Devices.PropertyChanged += DevicesOnPropertyChanged;
            }
        }

        private void DevicesOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these two property names affect wire layout; every other device change is
            // ignored.
            if (!(e.PropertyName == "CablesCount" || e.PropertyName == "CableInstance")) return;
            SetWires();
        }

        /// <summary>
        /// Called on every non-null PowerElectrical assignment and on each relevant device change.
        /// Implementations set the flags, brushes and dash arrays below.
        /// </summary>
        protected abstract void SetWires();

        /// <summary>
        /// There are six visibility flags: Wire2 to Wire5 plus two extras. Wire1 has a brush but no
        /// flag, and dash arrays exist only for wires 3 to 5.
        /// </summary>
        public bool Wire2
        {
            get => _wire2;
            set
            {
                if (_wire2 == value) return;
                _wire2 = value;
                OnPropertyChanged(nameof(Wire2));
            }
        }

        public bool Wire3
        {
            get => _wire3;
            set
            {
                if (_wire3 == value) return;
                _wire3 = value;
                OnPropertyChanged(nameof(Wire3));
            }
        }

        public bool Wire4
        {
            get => _wire4;
            set
            {
                if (_wire4 == value) return;
                _wire4 = value;
                OnPropertyChanged(nameof(Wire4));
            }
        }

        public bool Wire5
        {
            get => _wire5;
            set
            {
                if (_wire5 == value) return;
                _wire5 = value;
                OnPropertyChanged(nameof(Wire5));
            }
        }

        public bool ExtraWire1
        {
            get => _extraWire1;
            set
            {
                if (_extraWire1 == value) return;
                _extraWire1 = value;
                OnPropertyChanged(nameof(ExtraWire1));
            }
        }

        public bool ExtraWire2
        {
            get => _extraWire2;
            set
            {
                if (_extraWire2 == value) return;
                _extraWire2 = value;
                OnPropertyChanged(nameof(ExtraWire2));
            }
        }

        public Brush Wire1Brush
        {
            get => _wire1Brush;
            set
            {
                // Brush does not overload ==, so this compares references; assigning an equal but
                // distinct brush still raises PropertyChanged.
                if (_wire1Brush == value) return;
                _wire1Brush = value;
                OnPropertyChanged(nameof(Wire1Brush));
            }
        }

        public Brush Wire2Brush
        {
            get => _wire2Brush;
            set
            {
                if (_wire2Brush == value) return;
                _wire2Brush = value;
                OnPropertyChanged(nameof(Wire2Brush));
            }
        }

        public Brush Wire3Brush
        {
            get => _wire3Brush;
            set
            {
                if (_wire3Brush == value) return;
                _wire3Brush = value;
                OnPropertyChanged(nameof(Wire3Brush));
            }
        }

        public Brush Wire4Brush
        {
            get => _wire4Brush;
            set
            {
                if (_wire4Brush == value) return;
                _wire4Brush = value;
                OnPropertyChanged(nameof(Wire4Brush));
            }
        }

        public Brush Wire5Brush
        {
            get => _wire5Brush;
            set
            {
                if (_wire5Brush == value) return;
                _wire5Brush = value;
                OnPropertyChanged(nameof(Wire5Brush));
            }
        }

        public DoubleCollection Wire3DashArray
        {
            get => _wire3DashArray;
            set
            {
                // A reference comparison as well; a new DoubleCollection with the same values
                // counts as a change.
                if (_wire3DashArray == value) return;
                _wire3DashArray = value;
                OnPropertyChanged(nameof(Wire3DashArray));
            }
        }

        public DoubleCollection Wire4DashArray
        {
            get => _wire4DashArray;
            set
            {
                if (_wire4DashArray == value) return;
                _wire4DashArray = value;
                OnPropertyChanged(nameof(Wire4DashArray));
            }
        }

        public DoubleCollection Wire5DashArray
        {
            get => _wire5DashArray;
            set
            {
                if (_wire5DashArray == value) return;
                _wire5DashArray = value;
                OnPropertyChanged(nameof(Wire5DashArray));
            }
        }

        /// <summary>
        /// Each instance creates its own brush, available to derived classes as an extra wire
        /// color.
        /// </summary>
        protected readonly SolidColorBrush SeLifeGreenBrush = new SolidColorBrush(Color.FromArgb(255, 61, 205, 88));

        /// <summary>
        /// Returns -1 for a null cable. For a single-core cable it returns the circuit's
        /// CablesCount, so Cores 1 with CablesCount 4 gives 4. Otherwise it returns Cores, so Cores
        /// 3 gives 3. The single-core path reads ElectricalCircuit, which must then be non-null.
        /// </summary>
        protected int GetCores(ICable cable)
        {
            if (cable is null) return -1;
            return cable.Cores == 1 ? ElectricalCircuit.Devices.CablesCount : cable.Cores;
        }

        /// <summary>
        /// Only single phases L1, L2 and L3 are mapped; any other Phase leaves Wire1Brush as it
        /// was.
        /// </summary>
        protected void SetWire1Brush(Phase phase)
        {
            switch (phase)
            {
                case Phase.L1:
                    Wire1Brush = WireStrokes.L1Brush;
                    break;
                case Phase.L2:
                    Wire1Brush = WireStrokes.L2Brush;
                    break;
                case Phase.L3:
                    Wire1Brush = WireStrokes.L3Brush;
                    break;
            }
        }

        /// <summary>
        /// Two-phase pairs map in order: L12 gives L1 and L2, L23 gives L2 and L3, and L13 gives L1
        /// and L3. Any other Phase leaves both brushes unchanged.
        /// </summary>
        protected void SetWire12Brush(Phase phase)
        {
            switch (phase)
            {
                case (Phase.L12):
                    Wire1Brush = WireStrokes.L1Brush;
                    Wire2Brush = WireStrokes.L2Brush;
                    break;
                case Phase.L23:
                    Wire1Brush = WireStrokes.L2Brush;
                    Wire2Brush = WireStrokes.L3Brush;
                    break;
                case Phase.L13:
                    Wire1Brush = WireStrokes.L1Brush;
                    Wire2Brush = WireStrokes.L3Brush;
                    break;
            }
        }

        /// <summary>
        /// Fixed three-phase mapping; the Wire4 and Wire5 brushes are not touched here.
        /// </summary>
        protected void SetWire123Brush()
        {
            Wire1Brush = WireStrokes.L1Brush;
            Wire2Brush = WireStrokes.L2Brush;
            Wire3Brush = WireStrokes.L3Brush;
        }
    }
}
