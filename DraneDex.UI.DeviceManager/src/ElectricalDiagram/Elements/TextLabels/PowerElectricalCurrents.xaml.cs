/*
 * Shows the estimated phase currents of one panel or circuit, each in its phase colour, and places
 * a circuit's phase lines under the columns of the panel that feeds it. Assigning PowerElectrical
 * hooks the view to change events from the object and from its ThreePhases. SetProperties then
 * works out the kind and phase flags, the feeding panel, the line margins and the currents. Later
 * Phase changes rerun the margin and current steps, while changes that touch only currents rerun
 * just RefreshCurrent. Every derived value sits in a property that raises PropertyChanged, which
 * is how the XAML bindings receive it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.View.Base;
using DraneDex.UI.DeviceManager.Properties;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.TextLabels {
    /// <summary>
    /// Interaction logic for PowerElectricalCurrents.xaml
    /// </summary>
    public partial class PowerElectricalCurrents : INotifyPropertyChanged {
        #region Fields

        /// <summary>
        /// Values for up to three display slots. For a two-phase object, slots 1 and 2 hold
        /// whichever two phases it uses, not always L1 and L2.
        /// </summary>
        private double _current1;
        private double _current2;
        private double _current3;
        private double _asymmetry;

        private bool _isCircuit;
        private bool _isPanel;

        /// <summary>
        /// Phase-count flags. The Circuit and Panel variants below combine them with IsCircuit or
        /// IsPanel, so each layout case has a single flag to bind to.
        /// </summary>
        private bool _isOnePhase;
        private bool _isOnePhaseCircuit;
        private bool _isTwoPhases;
        private bool _isTwoPhasesCircuit;
        private bool _isTwoPhasesPanel;
        private bool _isThreePhases;
        private bool _isThreePhasesCircuit;
        private bool _isThreePhasesPanel;

        /// <summary>
        /// Left offsets for the circuit's drawn phase lines. The ThreePhases L1 and L2 margins also
        /// carry the two lines of a two-phase circuit.
        /// </summary>
        private Thickness _onePhaseCircuitLineMargin;
        private Thickness _threePhasesCircuitL1LineMargin;
        private Thickness _threePhasesCircuitL2LineMargin;
        private Thickness _threePhasesCircuitL3LineMargin;

        /// <summary>
        /// Phase colours for the matching current slots, taken from WireStrokes by RefreshCurrent.
        /// </summary>
        private Brush _current1Brush;
        private Brush _current2Brush;
        private Brush _current3Brush;

        
        /// <summary>
        /// Left offsets of the panel's first, second and third phase columns. Every line margin set
        /// in this class is one of these three values.
        /// </summary>
        private readonly Thickness _l1Margin = new Thickness(0);
        private readonly Thickness _l2Margin = new Thickness(10, 0, 0, 0);
        private readonly Thickness _l3Margin = new Thickness(19, 0, 0, 0);

        #endregion


        #region Constructors

        public PowerElectricalCurrents() {
            InitializeComponent();
        }

        #endregion


        #region Dependency Properties

        public IPowerElectrical PowerElectrical {
            get { return (IPowerElectrical)GetValue(PowerElectricalProperty); }
            set { SetValue(PowerElectricalProperty, value); }
        }
        /// <summary>
        /// Registered with a change callback, so each assignment rewires the event handlers and
        /// recomputes the whole display.
        /// </summary>
        public static readonly DependencyProperty PowerElectricalProperty = DependencyProperty.Register("PowerElectrical", typeof(IPowerElectrical), typeof(PowerElectricalCurrents), new PropertyMetadata(PowerElectricalChanged));
        private static void PowerElectricalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var view = d as PowerElectricalCurrents;
            if (view == null)
                return;

            // The ThreePhases handler is attached only if ThreePhases is non-null at assignment
            // time, and it stays bound to that instance.
            var locElectricalSafety = e.NewValue as IPowerElectrical;
            if (locElectricalSafety != null) {
                locElectricalSafety.PropertyChanged += view.PowerElectricalOnPropertyChanged;
                if (locElectricalSafety.ThreePhases != null)
                    locElectricalSafety.ThreePhases.PropertyChanged += view.ElectricalThreePhasesOnPropertyChanged;
            }

            // Detaching from the previous object keeps its later changes from refreshing this
            // view.
            var oldElectricalSafety = e.OldValue as IPowerElectrical;
            if (oldElectricalSafety != null) {
                oldElectricalSafety.PropertyChanged -= view.PowerElectricalOnPropertyChanged;
                if (oldElectricalSafety.ThreePhases != null)
                    oldElectricalSafety.ThreePhases.PropertyChanged -= view.ElectricalThreePhasesOnPropertyChanged;
            }

            // Recomputes everything for the new value. When the new value is null, SetProperties
            // returns early and the last displayed values stay.
            view.SetProperties();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Works out every flag and margin from PowerElectrical in a fixed order. IsCircuit and
        /// ElectricalPanel must be set before RefreshCircuitLineMargin, because it reads both.
        /// </summary>
        private void SetProperties() {
            if (PowerElectrical == null)
                return;

            IsCircuit = PowerElectrical.ReferenceElectrical.IsElectricalCircuit;
            IsPanel = PowerElectrical.ReferenceElectrical.IsElectricalPanel;

            // For a panel, the feeding panel is the panel itself. For a circuit it is the
            // circuit's ElectricalPanel, or null when ReferenceAsElectricalCircuit is null.
            ElectricalPanel = IsPanel
                ? PowerElectrical.ReferenceAsElectricalPanel
                : PowerElectrical.ReferenceAsElectricalCircuit?.ElectricalPanel;

            IsOnePhase = PowerElectrical.PhasesNumber == PhasesNumber.One;
            // The >= comparison relies on the PhasesNumber ordering, so a three-phase object is
            // also flagged as two-phase. For ThreePhases, IsOnePhase is false while IsTwoPhases
            // and IsThreePhases are both true, and IsTwoPhasesCircuit and IsTwoPhasesPanel inherit
            // this.
            IsTwoPhases = PowerElectrical.PhasesNumber >= PhasesNumber.Two;
            IsThreePhases = PowerElectrical.PhasesNumber == PhasesNumber.Three;

            IsOnePhaseCircuit = IsCircuit && IsOnePhase;
            IsTwoPhasesCircuit = IsCircuit && IsTwoPhases;
            IsThreePhasesCircuit = IsCircuit && IsThreePhases;

            IsTwoPhasesPanel = IsPanel && IsTwoPhases;
            IsThreePhasesPanel = IsPanel && IsThreePhases;

            RefreshCircuitLineMargin();
            RefreshCurrent();
        }
        /// <summary>
        /// Phase decides both where the circuit's lines sit and which currents and colours are
        /// shown, so it reruns both steps; EstimateCurrent affects only the values. Any other
        /// property name, including PhasesNumber, is ignored here, so the phase-count flags change
        /// only when PowerElectrical is reassigned.
        /// </summary>
        private void PowerElectricalOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case nameof(PowerElectrical.Phase):
                    RefreshCircuitLineMargin();
                    RefreshCurrent();
                    break;
                case nameof(PowerElectrical.EstimateCurrent):
                    RefreshCurrent();
                    break;
            }

        }
        /// <summary>
        /// nameof is resolved at compile time to the bare member name, so these case labels never
        /// dereference ThreePhases. Only the three per-phase currents trigger a refresh, and
        /// Asymmetry is re-read as part of it.
        /// </summary>
        private void ElectricalThreePhasesOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case nameof(PowerElectrical.ThreePhases.EstimateCurrent1):
                case nameof(PowerElectrical.ThreePhases.EstimateCurrent2):
                case nameof(PowerElectrical.ThreePhases.EstimateCurrent3):
                    RefreshCurrent();
                    break;
            }

        }

        /// <summary>
        /// Panels need no line placement, so only circuits continue past this check. The method
        /// reads the feeding panel's phase and phase count, so ElectricalPanel must already be set.
        /// An unknown circuit phase count throws ArgumentOutOfRangeException.
        /// </summary>
        private void RefreshCircuitLineMargin() {
            if (!IsCircuit)
                return;

            var circuitPhase = PowerElectrical.Phase;
            var circuitPhasesNumber = PowerElectrical.PhasesNumber;

            var panelPhase = ElectricalPanel.PowerElectrical.Phase;
            var panelPhasesNumber = ElectricalPanel.PowerElectrical.PhasesNumber;

            switch (circuitPhasesNumber) {
                case PhasesNumber.One:
                    SetOnePhaseCircuitLine(panelPhasesNumber, panelPhase, circuitPhase);
                    break;
                case PhasesNumber.Two:
                    SetTwoPhasesCircuitLine(panelPhasesNumber, panelPhase, circuitPhase);
                    break;
                case PhasesNumber.Three:
                    SetThreePhasesCircuitLine();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(circuitPhasesNumber), circuitPhasesNumber, new ArgumentOutOfRangeException().Message);
            }
        }
        /// <summary>
        /// Places the single line of a one-phase circuit under whichever of the panel's own columns
        /// carries its phase, so the offset depends on how many phases the panel has. Example: an
        /// L3 circuit gets offset 0 under a one-phase panel, 10 under a two-phase panel and 19
        /// under a three-phase panel. A phase other than L1, L2 or L3 leaves the margin unchanged.
        /// </summary>
        private void SetOnePhaseCircuitLine(PhasesNumber panelPhasesNumber, Phase panelPhase, Phase circuitPhase)
        {
            switch (circuitPhase) {
                case Phase.L1:
                    OnePhaseCircuitLineMargin = _l1Margin;
                    break;
                case Phase.L2:
                    // L2 lands in the first column when the panel has only one phase, or when the
                    // panel is L2L3 and its first column is L2; otherwise it goes in the second
                    // column.
                    if (panelPhasesNumber == PhasesNumber.One || panelPhase == Phase.L23) {
                        OnePhaseCircuitLineMargin = _l1Margin;
                    }
                    else {
                        OnePhaseCircuitLineMargin = _l2Margin;
                    }

                    break;
                case Phase.L3:
                    if (panelPhasesNumber == PhasesNumber.One) {
                        OnePhaseCircuitLineMargin = _l1Margin;
                    }
                    else if (panelPhasesNumber == PhasesNumber.Two) {
                        OnePhaseCircuitLineMargin = _l2Margin;
                    }
                    else {
                        OnePhaseCircuitLineMargin = _l3Margin;
                    }

                    break;
            }
        }
        /// <summary>
        /// Two-phase circuits reuse the L1 and L2 margin properties for their first and second
        /// lines. Under a two-phase panel the lines always sit at 0 and 10. Under a three-phase
        /// panel they follow the real phases: L1L3 gives 0 and 19, and L2L3 gives 10 and 19. With a
        /// one-phase panel the L1L3 and L2L3 cases set nothing, and the previous margins stay.
        /// </summary>
        private void SetTwoPhasesCircuitLine(PhasesNumber panelPhasesNumber, Phase panelPhase, Phase circuitPhase)
        {
            switch (circuitPhase) {
                case Phase.L12:
                    ThreePhasesCircuitL1LineMargin = _l1Margin;
                    ThreePhasesCircuitL2LineMargin = _l2Margin;
                    break;
                case Phase.L13:
                    if (panelPhasesNumber == PhasesNumber.Two) {
                        ThreePhasesCircuitL1LineMargin = _l1Margin;
                        ThreePhasesCircuitL2LineMargin = _l2Margin;
                    }
                    else if (panelPhasesNumber == PhasesNumber.Three) {
                        ThreePhasesCircuitL1LineMargin = _l1Margin;
                        ThreePhasesCircuitL2LineMargin = _l3Margin;
                    }

                    break;
                case Phase.L23:
                    if (panelPhasesNumber == PhasesNumber.Two) {
                        ThreePhasesCircuitL1LineMargin = _l1Margin;
                        ThreePhasesCircuitL2LineMargin = _l2Margin;
                    }
                    else if (panelPhasesNumber == PhasesNumber.Three) {
                        ThreePhasesCircuitL1LineMargin = _l2Margin;
                        ThreePhasesCircuitL2LineMargin = _l3Margin;
                    }

                    break;
            }
        }
        /// <summary>
        /// A three-phase circuit fills all three columns, at 0, 10 and 19.
        /// </summary>
        private void SetThreePhasesCircuitLine() {
            ThreePhasesCircuitL1LineMargin = _l1Margin;
            ThreePhasesCircuitL2LineMargin = _l2Margin;
            ThreePhasesCircuitL3LineMargin = _l3Margin;
        }

        /// <summary>
        /// Fills the display slots from left to right with the phases the object actually uses,
        /// giving each slot that phase's current and brush. Example: an L1L3 object shows
        /// EstimateCurrent1 in slot 1 with the L1 brush and EstimateCurrent3 in slot 2 with the L3
        /// brush. A missing ThreePhases yields 0 for the per-phase currents and for the asymmetry.
        /// A phase that does not fit the phase count throws ArgumentOutOfRangeException.
        /// </summary>
        private void RefreshCurrent() {
            var powerElectricalThreePhases = PowerElectrical.ThreePhases;

            switch (PowerElectrical.PhasesNumber) {
                case PhasesNumber.One:
                    // A single-phase object shows the total EstimateCurrent rather than a
                    // ThreePhases value; only the brush depends on which phase it is.
                    switch (PowerElectrical.Phase) {
                        case Phase.L1:
                            Current1 = PowerElectrical.EstimateCurrent;

                            Current1Brush = WireStrokes.L1Brush;
                            break;
                        case Phase.L2:
                            Current1 = PowerElectrical.EstimateCurrent;

                            Current1Brush = WireStrokes.L2Brush;
                            break;
                        case Phase.L3:
                            Current1 = PowerElectrical.EstimateCurrent;

                            Current1Brush = WireStrokes.L3Brush;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    break;
                case PhasesNumber.Two:
                    switch (PowerElectrical.Phase) {
                        case Phase.L12:
                            Current1 = powerElectricalThreePhases?.EstimateCurrent1 ?? 0;
                            Current2 = powerElectricalThreePhases?.EstimateCurrent2 ?? 0;
                            Asymmetry = powerElectricalThreePhases?.Asymmetry ?? 0;

                            Current1Brush = WireStrokes.L1Brush;
                            Current2Brush = WireStrokes.L2Brush;
                            break;
                        case Phase.L13:
                            Current1 = powerElectricalThreePhases?.EstimateCurrent1 ?? 0;
                            Current2 = powerElectricalThreePhases?.EstimateCurrent3 ?? 0;
                            Asymmetry = powerElectricalThreePhases?.Asymmetry ?? 0;

                            Current1Brush = WireStrokes.L1Brush;
                            Current2Brush = WireStrokes.L3Brush;
                            break;
                        case Phase.L23:
                            Current1 = powerElectricalThreePhases?.EstimateCurrent2 ?? 0;
                            Current2 = powerElectricalThreePhases?.EstimateCurrent3 ?? 0;
                            Asymmetry = powerElectricalThreePhases?.Asymmetry ?? 0;

                            Current1Brush = WireStrokes.L2Brush;
                            Current2Brush = WireStrokes.L3Brush;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    break;
                // Three phases fill all slots in L1, L2, L3 order.
                case PhasesNumber.Three:
                    Current1 = powerElectricalThreePhases?.EstimateCurrent1 ?? 0;
                    Current2 = powerElectricalThreePhases?.EstimateCurrent2 ?? 0;
                    Current3 = powerElectricalThreePhases?.EstimateCurrent3 ?? 0;
                    Asymmetry = powerElectricalThreePhases?.Asymmetry ?? 0;

                    Current1Brush = WireStrokes.L1Brush;
                    Current2Brush = WireStrokes.L2Brush;
                    Current3Brush = WireStrokes.L3Brush;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Set only by SetProperties. Unlike the other properties, it raises no PropertyChanged.
        /// </summary>
        public IElectricalPanel ElectricalPanel { get; set; }

        /// <summary>
        /// Each setter below raises PropertyChanged on every assignment, even when the value is
        /// unchanged, so bindings re-read after each refresh.
        /// </summary>
        public double Current1 {
            get => _current1;
            set {
                _current1 = value;

                OnPropertyChanged();
            }
        }
        public double Current2 {
            get => _current2;
            set {
                _current2 = value;

                OnPropertyChanged();
            }
        }
        public double Current3 {
            get => _current3;
            set {
                _current3 = value;

                OnPropertyChanged();
            }
        }
        public double Asymmetry {
            get => _asymmetry;
            set {
                _asymmetry = value;

                OnPropertyChanged();
            }
        }

        public bool IsPanel {
            get => _isPanel;
            set {
                _isPanel = value;

                OnPropertyChanged();
            }
        }
        public bool IsCircuit {
            get => _isCircuit;
            set {
                _isCircuit = value;

                OnPropertyChanged();
            }
        }

        public bool IsOnePhase {
            get => _isOnePhase;
            set {
                _isOnePhase = value;

                OnPropertyChanged();
            }
        }
        public bool IsTwoPhases {
            get => _isTwoPhases;
            set {
                _isTwoPhases = value;

                OnPropertyChanged();
            }
        }
        public bool IsThreePhases {
            get => _isThreePhases;
            set {
                _isThreePhases = value;

                OnPropertyChanged();
            }
        }

        public bool IsOnePhaseCircuit {
            get => _isOnePhaseCircuit;
            set {
                _isOnePhaseCircuit = value;

                OnPropertyChanged();
            }
        }
        public bool IsTwoPhasesCircuit {
            get => _isTwoPhasesCircuit;
            set {
                _isTwoPhasesCircuit = value;

                OnPropertyChanged();
            }
        }
        public bool IsThreePhasesCircuit {
            get => _isThreePhasesCircuit;
            set {
                _isThreePhasesCircuit = value;

                OnPropertyChanged();
            }
        }

        public bool IsTwoPhasesPanel {
            get => _isTwoPhasesPanel;
            set {
                _isTwoPhasesPanel = value;

                OnPropertyChanged();
            }
        }
        public bool IsThreePhasesPanel {
            get => _isThreePhasesPanel;
            set {
                _isThreePhasesPanel = value;

                OnPropertyChanged();
            }
        }

        public Thickness OnePhaseCircuitLineMargin {
            get => _onePhaseCircuitLineMargin;
            set {
                _onePhaseCircuitLineMargin = value;

                OnPropertyChanged();
            }
        }
        public Thickness ThreePhasesCircuitL1LineMargin {
            get => _threePhasesCircuitL1LineMargin;
            set {
                _threePhasesCircuitL1LineMargin = value;

                OnPropertyChanged();
            }
        }
        public Thickness ThreePhasesCircuitL2LineMargin {
            get => _threePhasesCircuitL2LineMargin;
            set {
                _threePhasesCircuitL2LineMargin = value;

                OnPropertyChanged();
            }
        }
        public Thickness ThreePhasesCircuitL3LineMargin {
            get => _threePhasesCircuitL3LineMargin;
            set {
                _threePhasesCircuitL3LineMargin = value;

                OnPropertyChanged();
            }
        }

        public Brush Current1Brush {
            get => _current1Brush;
            set {
                _current1Brush = value;

                OnPropertyChanged();
            }
        }
        public Brush Current2Brush {
            get => _current2Brush;
            set {
                _current2Brush = value;

                OnPropertyChanged();
            }
        }
        public Brush Current3Brush {
            get => _current3Brush;
            set {
                _current3Brush = value;

                OnPropertyChanged();
            }
        }

        #endregion


        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters call this without
        /// arguments.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
