/*
 * Draws the conductors of the selected electrical circuit's cable and lets the user move the
 * circuit to another phase. Setting ElectricalCircuit caches the panel's phase count and phase,
 * hands the circuit's PowerElectrical to the base view model and subscribes to its
 * PropertyChanged, so a Phase change reruns SetWires. SetWires uses the panel phase count, the
 * circuit phase count and the cable's core count to decide which of five wires and two extra wires
 * are visible and how each is drawn. It then sets the PhaseL flags that the L1 to L3 button
 * brushes read. The three phase commands write PowerElectrical.Phase and rely on the cached panel
 * values.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.View.Base;
using DraneDex.ServicePrograms.Logger;
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel.Wires
{
    public class CircuitWiresViewModel : WiresViewModel
    {
        /// <summary>
        /// Holds the last constructed instance; each new instance passes the previous one to the
        /// base constructor before replacing it.
        /// </summary>
        private static CircuitWiresViewModel _instance;
        private IElectricalCircuit _electricalCircuit;
        /// <summary>
        /// Cached when ElectricalCircuit is set; SetWires and the commands read these cached values
        /// rather than the panel, so they reflect the panel as it was at the last assignment.
        /// </summary>
        private PhasesNumber _panelPhasesNumber;
        private Phase _panelPhase;

        /// <summary>
        /// The base receives _instance as it was before the assignment below, which is the
        /// previously built instance, or null for the first one.
        /// </summary>
        public CircuitWiresViewModel() : base(ElectricalType.ElectricalCircuit, _instance)
        {
            _instance = this;
            SytaDorController.SelectionData.InvokeSelectedElectricalCircuitChanged();
        }

        public override IElectricalCircuit ElectricalCircuit
        {
            get => _electricalCircuit;
            set
            {
                // A null value is ignored, so the previous circuit, the cached panel values and
                // the subscription all stay in place.
                if (value is null) return;
                _electricalCircuit = value;
                // Reads through ElectricalPanel.PowerElectrical without null checks, so any
                // circuit assigned here must have a panel with power data.
                _panelPhasesNumber = ElectricalCircuit.ElectricalPanel.PowerElectrical.PhasesNumber;
                _panelPhase = ElectricalCircuit.ElectricalPanel.PowerElectrical.Phase;
                PowerElectrical = ElectricalCircuit.PowerElectrical;
                // Removing the handler before adding it keeps a single subscription when the same
                // PowerElectrical is assigned again.
                PowerElectrical.PropertyChanged -= ElectricalCircuitOnPropertyChanged;
                PowerElectrical.PropertyChanged += ElectricalCircuitOnPropertyChanged;
                OnPropertyChanged();
            }
        }

        private void ElectricalCircuitOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a Phase change redraws; changes to other properties, such as PhasesNumber,
            // don't rerun SetWires through this handler.
            if (e.PropertyName == nameof(PowerElectrical.Phase))
                SetWires();
        }

        /// <summary>
        /// Read live from the circuit on each access, unlike the cached panel values.
        /// </summary>
        private PhasesNumber CircuitPhasesNumber
        {
            get => ElectricalCircuit.PowerElectrical.PhasesNumber;
        }

        private Phase CircuitPhase
        {
            get => ElectricalCircuit.PowerElectrical.Phase;
        }

        protected override void SetWires()
        {
            // A missing circuit or cable leaves cable null; in the branches that test cable ==
            // null, a null cable shows every wire of that layout whatever coresCount is.
            ICable cable = ElectricalCircuit?.Devices.Cable;
            int coresCount = GetCores(cable);
            // The switch is on the cached panel phase count; any other value leaves every wire
            // setting unchanged, though the notifications after the switch are still raised.
            switch (_panelPhasesNumber)
            {
                case PhasesNumber.One:
                    // A two-core cable on a single-phase panel carries phase and neutral only,
                    // with no earth wire.
                    if (cable != null && coresCount == 2)
                    {
                        SetWire1Brush(PowerElectrical.Phase);
                        Wire2 = true;
                        Wire3 = false;
                        Wire4 = false;
                        Wire5 = false;
                        ExtraWire1 = false;
                        ExtraWire2 = false;
                        Wire2Brush = WireStrokes.NBrush;
                        break;
                    }

                    SetWire1Brush(PowerElectrical.Phase);
                    // Example: a three-core cable shows Wire2 and Wire3 as neutral and earth, a
                    // one-core cable shows only Wire1, and no cable shows both.
                    Wire2 = cable == null || coresCount > 1;
                    Wire3 = cable == null || coresCount > 2;
                    Wire4 = false;
                    Wire5 = false;
                    ExtraWire1 = coresCount > 3;
                    ExtraWire2 = coresCount > 4;
                    Wire2Brush = WireStrokes.NBrush;
                    Wire3Brush = WireStrokes.PeBrush;
                    // Wire4 was set false just above, so this always yields the earth dash
                    // pattern.
                    Wire3DashArray = Wire4 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                    break;
                case PhasesNumber.Two:
                    // This branch covers a single-phase circuit on a two-phase panel with fewer
                    // than four cores. Wire1 and Wire2 take the colours of the panel's pair, the
                    // PhaseL flags mark which of the two the circuit uses, Wire3 carries neutral
                    // and Wire4 carries earth.
                    if (CircuitPhasesNumber == PhasesNumber.One && cable != null && coresCount < 4)
                    {
                        SetWire12Brush(_panelPhase);
                        // PhaseL1 marks the first phase of the panel pair and PhaseL2 the second.
                        // Example: panel L13 with circuit L3 gives PhaseL1 false and PhaseL2 true,
                        // while panel L23 with circuit L2 gives PhaseL1 true.
                        PhaseL1 = ((_panelPhase == Phase.L12 || _panelPhase == Phase.L13) && CircuitPhase == Phase.L1) || (_panelPhase == Phase.L23 && CircuitPhase == Phase.L2);
                        PhaseL2 = ((_panelPhase == Phase.L13 || _panelPhase == Phase.L23) && CircuitPhase == Phase.L3) || (_panelPhase == Phase.L12 && CircuitPhase == Phase.L2);
                        Wire3 = coresCount > 1;
                        Wire4 = coresCount > 2;
                        Wire5 = false;
                        ExtraWire1 = coresCount > 3;
                        ExtraWire2 = coresCount > 4;
                        Wire3Brush = WireStrokes.NBrush;
                        Wire3DashArray = WireStrokes.SolidDashArray;
                        Wire4Brush = WireStrokes.PeBrush;
                        Wire4DashArray = WireStrokes.PeDashArray;
                        break;
                    }

                    // The same single-phase case, but with no cable or with four or more cores.
                    if (CircuitPhasesNumber == PhasesNumber.One)
                    {
                        SetWire12Brush(_panelPhase);
                        PhaseL1 = ((_panelPhase == Phase.L12 || _panelPhase == Phase.L13) && CircuitPhase == Phase.L1) || (_panelPhase == Phase.L23 && CircuitPhase == Phase.L2);
                        PhaseL2 = ((_panelPhase == Phase.L13 || _panelPhase == Phase.L23) && CircuitPhase == Phase.L3) || (_panelPhase == Phase.L12 && CircuitPhase == Phase.L2);
                        Wire3 = cable == null || coresCount > 1;
                        Wire4 = cable == null || coresCount > 2;
                        Wire5 = false;
                        ExtraWire1 = coresCount > 3;
                        ExtraWire2 = coresCount > 4;
                        // Wire3 is neutral only while Wire4 is shown to carry earth; otherwise
                        // Wire3 itself becomes the earth wire. Example: with no cable both are
                        // shown, as neutral then earth.
                        Wire3Brush = Wire4 ? WireStrokes.NBrush : WireStrokes.PeBrush;
                        Wire3DashArray = Wire4 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                        Wire4Brush = WireStrokes.PeBrush;
                        Wire4DashArray = WireStrokes.PeDashArray;
                        break;
                    }

                    // For a two-phase circuit under four cores, the colours follow the circuit's
                    // own pair, Wire2 is the second phase, there is no neutral, and Wire4 is earth
                    // from the third core on. Neither this branch nor the next touches the PhaseL
                    // flags.
                    if (CircuitPhasesNumber == PhasesNumber.Two && cable != null && coresCount < 4)
                    {
                        SetWire12Brush(CircuitPhase);
                        Wire2 = coresCount > 1;
                        Wire3 = false;
                        Wire4 = coresCount > 2;
                        Wire5 = false;
                        ExtraWire1 = false;
                        Wire4Brush = WireStrokes.PeBrush;
                        Wire4DashArray = WireStrokes.PeDashArray;
                        break;
                    }

                    // A two-phase circuit with no cable or with four or more cores gets Wire3 as
                    // neutral and Wire4 as earth; a fifth core shows ExtraWire1.
                    if (CircuitPhasesNumber == PhasesNumber.Two)
                    {
                        SetWire12Brush(CircuitPhase);
                        Wire2 = cable == null || coresCount > 1;
                        Wire3 = cable == null || coresCount > 2;
                        Wire4 = cable == null || coresCount > 3;
                        Wire5 = false;
                        ExtraWire1 = coresCount > 4;
                        Wire3Brush = Wire4 ? WireStrokes.NBrush : WireStrokes.PeBrush;
                        Wire4Brush = WireStrokes.PeBrush;
                        Wire3DashArray = Wire4 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                        Wire4DashArray = WireStrokes.PeDashArray;
                        break;
                    }

                    // On a two-phase panel, a circuit phase count other than One or Two changes no
                    // wire.
                    break;
                case PhasesNumber.Three:
                    // Two of three phases: the pair is drawn from the panel phase, and PhaseL21
                    // marks L2 reached through L23 so it can be told apart from L2 in L12. Under
                    // four cores there is no neutral: the third wire is hidden and the fourth is
                    // earth.
                    if (CircuitPhasesNumber == PhasesNumber.Two && cable != null && coresCount < 4)
                    {
                        SetWire12Brush(_panelPhase);
                        PhaseL1 = CircuitPhase == Phase.L12 || CircuitPhase == Phase.L13;
                        PhaseL2 = CircuitPhase == Phase.L12;
                        PhaseL21 = CircuitPhase == Phase.L23;
                        PhaseL3 = CircuitPhase == Phase.L13 || CircuitPhase == Phase.L23;
                        Wire2 = coresCount > 1;
                        Wire3 = false;
                        Wire4 = coresCount > 2;
                        Wire5 = false;
                        Wire4Brush = WireStrokes.PeBrush;
                        Wire3DashArray = WireStrokes.SolidDashArray;
                        Wire4DashArray = WireStrokes.PeDashArray;
                        break;
                    }

                    // A two-phase circuit with no cable or with four or more cores; Wire3 is
                    // neutral while Wire4 carries earth.
                    if (CircuitPhasesNumber == PhasesNumber.Two)
                    {
                        SetWire12Brush(_panelPhase);
                        PhaseL1 = CircuitPhase == Phase.L12 || CircuitPhase == Phase.L13;
                        PhaseL2 = CircuitPhase == Phase.L12;
                        PhaseL21 = CircuitPhase == Phase.L23;
                        PhaseL3 = CircuitPhase == Phase.L13 || CircuitPhase == Phase.L23;
                        Wire3 = cable == null || coresCount > 2;
                        Wire4 = cable == null || coresCount > 3;
                        Wire5 = false;
                        ExtraWire1 = coresCount > 4;
                        Wire3Brush = Wire4 ? WireStrokes.NBrush : WireStrokes.PeBrush;
                        Wire4Brush = WireStrokes.PeBrush;
                        Wire3DashArray = Wire4 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                        Wire4DashArray = WireStrokes.PeDashArray;
                        break;
                    }

                    // For any circuit phase count other than Two with under five cores, neutral
                    // Wire4 is hidden and Wire5 is earth from the fourth core on. Example: four
                    // cores show Wire1 to Wire3 and Wire5.
                    if (CircuitPhasesNumber != PhasesNumber.Two && cable != null && coresCount < 5)
                    {
                        SetWire123Brush();
                        // Each flag is true only when the circuit sits on that single phase;
                        // PhaseL21 is cleared because only the two-phase layouts use it.
                        PhaseL1 = CircuitPhase == Phase.L1;
                        PhaseL2 = CircuitPhase == Phase.L2;
                        PhaseL21 = false;
                        PhaseL3 = CircuitPhase == Phase.L3;
                        Wire2 = coresCount > 1;
                        Wire3 = coresCount > 2;
                        Wire4 = false;
                        Wire5 = coresCount > 3;
                        Wire5Brush = WireStrokes.PeBrush;
                        Wire3DashArray = WireStrokes.SolidDashArray;
                        Wire5DashArray = WireStrokes.PeDashArray;
                        break;
                    }

                    // This is the full five-wire layout. Example: four cores show Wire1 to Wire4,
                    // with Wire4 drawn as earth in brush and dash; five cores or no cable show
                    // Wire4 as neutral and Wire5 as earth.
                    if (CircuitPhasesNumber != PhasesNumber.Two)
                    {
                        SetWire123Brush();
                        PhaseL1 = CircuitPhase == Phase.L1;
                        PhaseL2 = CircuitPhase == Phase.L2;
                        PhaseL21 = false;
                        PhaseL3 = CircuitPhase == Phase.L3;
                        Wire2 = cable == null || coresCount > 1;
                        Wire3 = cable == null || coresCount > 2;
                        Wire4 = cable == null || coresCount > 3;
                        Wire5 = cable == null || coresCount > 4;
                        Wire4Brush = Wire5 ? WireStrokes.NBrush : WireStrokes.PeBrush;
                        Wire5Brush = WireStrokes.PeBrush;
                        Wire3DashArray = Wire3 || Wire4 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                        Wire4DashArray = Wire5 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                        Wire5DashArray = WireStrokes.PeDashArray;
                        break;
                    }
                    break;
            }

            // Any circuit type other than Circuit counts as space or spare.
            IsSpaceOrSpareCircuit = ElectricalCircuit.CircuitType != CircuitType.Circuit;
            // The PhaseL flags and IsSpaceOrSpareCircuit are plain auto-properties, so their
            // notifications are raised here once, after all assignments. The button brushes
            // derived from them are notified here as well.
            OnPropertyChanged(nameof(PhaseL1));
            OnPropertyChanged(nameof(PhaseL2));
            OnPropertyChanged(nameof(PhaseL21));
            OnPropertyChanged(nameof(PhaseL3));
            OnPropertyChanged(nameof(L1ButtonBrush));
            OnPropertyChanged(nameof(L2ButtonBrush));
            OnPropertyChanged(nameof(L3ButtonBrush));
            OnPropertyChanged(nameof(IsSpaceOrSpareCircuit));
        }

        public bool PhaseL1 { get; set; }
        public bool PhaseL2 { get; set; }
        /// <summary>
        /// Read only by L2ButtonBrush, together with PhaseL2.
        /// </summary>
        public bool PhaseL21 { get; set; }
        public bool PhaseL3 { get; set; }

        public Brush L1ButtonBrush
        {
            // The button is drawn in SeLifeGreenBrush while the circuit uses that phase; otherwise
            // it takes its wire's brush.
            get => PhaseL1 ? SeLifeGreenBrush : Wire1Brush;
        }

        public Brush L2ButtonBrush
        {
            // The middle button lights when either PhaseL2 or PhaseL21 is set.
            get => PhaseL2 || PhaseL21 ? SeLifeGreenBrush : Wire2Brush;
        }

        public Brush L3ButtonBrush
        {
            get => PhaseL3 ? SeLifeGreenBrush : Wire3Brush;
        }

        public bool IsSpaceOrSpareCircuit { get; set; }

        /// <summary>
        /// Each read of this property builds a new CommandHandler that can always execute;
        /// exceptions from the action are logged and not rethrown.
        /// </summary>
        public ICommand SetL1Command => new CommandHandler
        {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
                try
                {
                    if (ElectricalCircuit is null) return;
                    switch (_panelPhasesNumber)
                    {
                        case PhasesNumber.Two:
                            // On a two-phase panel the L1 button picks the first phase of the
                            // panel pair, L2 for L23 and L1 for L12 or L13, which matches how
                            // SetWires sets PhaseL1.
                            if (_panelPhase == Phase.L23)
                            {
                                ElectricalCircuit.PowerElectrical.Phase = Phase.L2;
                                break;
                            }

                            if (_panelPhase == Phase.L12 || _panelPhase == Phase.L13)
                            {
                                ElectricalCircuit.PowerElectrical.Phase = Phase.L1;
                                break;
                            }

                            break;
                        case PhasesNumber.Three:
                        {
                            if (CircuitPhasesNumber != PhasesNumber.Two)
                            {
                                ElectricalCircuit.PowerElectrical.Phase = Phase.L1;
                                break;
                            }

                            // A two-phase circuit can't take a single phase, so the button steps
                            // it to the next pair instead; all three buttons do the same step in
                            // this case.
                            if (CircuitPhasesNumber == PhasesNumber.Two)
                                SetNextPhases(ElectricalCircuit);
                            break;
                        }
                        default:
                            break;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
            }
        };
        public ICommand SetL2Command => new CommandHandler
        {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
                try
                {
                    if (ElectricalCircuit is null) return;
                    switch (_panelPhasesNumber)
                    {
                        case PhasesNumber.Two:
                            // The L2 button picks the second phase of the panel pair, L3 for L13
                            // or L23 and L2 for L12, which matches PhaseL2 in SetWires.
                            if (_panelPhase == Phase.L13 || _panelPhase == Phase.L23)
                            {
                                ElectricalCircuit.PowerElectrical.Phase = Phase.L3;
                                break;
                            }

                            if (_panelPhase == Phase.L12)
                            {
                                ElectricalCircuit.PowerElectrical.Phase = Phase.L2;
                                break;
                            }

                            break;
                        case PhasesNumber.Three:
                        {
                            if (CircuitPhasesNumber != PhasesNumber.Two)
                            {
                                ElectricalCircuit.PowerElectrical.Phase = Phase.L2;
                                break;
                            }

                            if (CircuitPhasesNumber == PhasesNumber.Two)
                            {
                                SetNextPhases(ElectricalCircuit);
                            }

                            break;
                        }
                        default:
                            break;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
            }
        };
        public ICommand SetL3Command => new CommandHandler
        {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
                try
                {
                    if (ElectricalCircuit is null) return;
                    // Only a three-phase panel acts here; for any other panel phase count the
                    // command does nothing.
                    switch (_panelPhasesNumber)
                    {
                        case PhasesNumber.Three:
                        {
                            if (CircuitPhasesNumber != PhasesNumber.Two)
                            {
                                ElectricalCircuit.PowerElectrical.Phase = Phase.L3;
                                break;
                            } 
                            if (CircuitPhasesNumber == PhasesNumber.Two)
                            {
                                SetNextPhases(ElectricalCircuit);
                            }
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
            }
        };

        /// <summary>
        /// Steps a two-phase circuit through its pairs in the cycle L12, L23, L13 and back to L12.
        /// It returns without change when PowerElectrical is null or IsTwoPhases is false, and any
        /// other Phase value is left as it is. Example: L13 becomes L12.
        /// </summary>
        private static void SetNextPhases(IElectricalCircuit electricalCircuit)
        {
            var powerElectrical = electricalCircuit.PowerElectrical;
            if (powerElectrical is null || !powerElectrical.IsTwoPhases) return;
            switch (powerElectrical.Phase)
            {
                case Phase.L12:
                    powerElectrical.Phase = Phase.L23;
                    break;
                case Phase.L13:
                    powerElectrical.Phase = Phase.L12;
                    break;
                case Phase.L23:
                    powerElectrical.Phase = Phase.L13;
                    break;
            }
        }
    }
}
