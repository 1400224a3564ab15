/*
 * Sets the visible wires, brushes and dash patterns for an electrical panel's supply from the
 * panel's phase count and a cable's core count. Assigning ElectricalPanel hands the panel's
 * PowerElectrical to the base view model, and SetWires then reads it. Unlike the circuit view,
 * this class keeps no Phase subscription and no phase-button flags. The cable comes from the base
 * ElectricalCircuit, not from the panel.
 */
using DraneDex.Model.Interfaces.Electrical;
using System;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Resources.View.Base;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel.Wires
{
    public class PanelWiresViewModel : WiresViewModel
    {
        private IElectricalPanel _electricalPanel;

        /// <summary>
        /// Instance is read before it is replaced, so the base receives the previously built panel
        /// instance, or null for the first one.
        /// </summary>
        public PanelWiresViewModel() : base(ElectricalType.ElectricalPanel, Instance)
        {
            Instance = this;
        }
        
        public static PanelWiresViewModel Instance { get; private set; }

        public override IElectricalPanel ElectricalPanel
        {
            get => _electricalPanel;
            set
            {
                // A null panel is ignored and the previous one stays; no change notification is
                // raised here.
                if (value is null) return;
                _electricalPanel = value;
                PowerElectrical = ElectricalPanel.PowerElectrical;
            }
        }

        protected override void SetWires()
        {
            // ElectricalCircuit is the base property here; a null circuit or cable gives a null
            // cable, and the wires tested against cable == null are then all shown.
            ICable cable = ElectricalCircuit?.Devices.Cable;
            int coresCount = GetCores(cable);
            switch (PowerElectrical.PhasesNumber)
            {
                case PhasesNumber.One:
                    // A two-core cable carries phase and neutral only.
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
                    Wire2 = cable == null || coresCount > 1;
                    Wire3 = cable == null || coresCount > 2;
                    Wire4 = false;
                    Wire5 = false;
                    ExtraWire1 = coresCount > 3;
                    ExtraWire2 = coresCount > 4;
                    Wire2Brush = WireStrokes.NBrush;
                    Wire3Brush = WireStrokes.PeBrush;
                    // Wire4 was set false just above, so Wire3 always gets the earth dash.
                    Wire3DashArray = Wire4 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                    break;
                case PhasesNumber.Two:
                    // On two phases with under four cores there is no neutral, and Wire4 is earth
                    // from the third core on. Example: three cores show Wire1, Wire2 and Wire4.
                    if (cable != null && coresCount < 4)
                    {
                        SetWire12Brush(PowerElectrical.Phase);
                        Wire2 = coresCount > 1;
                        Wire3 = false;
                        Wire4 = coresCount > 2;
                        Wire5 = false;
                        ExtraWire1 = false;
                        Wire4Brush = WireStrokes.PeBrush;
                        Wire4DashArray=WireStrokes.PeDashArray;
                        break;
                    }
                    SetWire12Brush(PowerElectrical.Phase);
                    Wire2 = cable == null || coresCount > 1;
                    Wire3 = cable == null || coresCount > 2;
                    Wire4 = cable == null || coresCount > 3;
                    Wire5 = false;
                    ExtraWire1 = coresCount > 4;
                    // Wire3 is neutral only while Wire4 is shown as earth.
                    Wire3Brush = Wire4 ? WireStrokes.NBrush : WireStrokes.PeBrush;
                    Wire4Brush = WireStrokes.PeBrush;
                    Wire3DashArray = Wire4 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                    Wire4DashArray = WireStrokes.PeDashArray;
                    break;
                case PhasesNumber.Three:
                    // On three phases with under five cores, neutral Wire4 is hidden and Wire5 is
                    // earth from the fourth core on.
                    if (cable != null && coresCount < 5)
                    {
                        SetWire123Brush();
                        Wire2 = coresCount > 1;
                        Wire3 = coresCount > 2;
                        Wire4 = false;
                        Wire5 = coresCount > 3;
                        ExtraWire1 = false;
                        ExtraWire2 = false;
                        Wire5Brush = WireStrokes.PeBrush;
                        Wire5DashArray = WireStrokes.PeDashArray;
                        break;
                    }
                    SetWire123Brush();
                    Wire2 = cable == null || coresCount > 1;
                    Wire3 = cable == null || coresCount > 2;
                    Wire4 = cable == null || coresCount > 3;
                    Wire5 = cable == null || coresCount > 4;
                    ExtraWire1 = false;
                    ExtraWire2 = false;
                    // Four cores give Wire4 as earth; five cores or no cable give Wire4 as neutral
                    // and Wire5 as earth.
                    Wire4Brush = Wire5 ? WireStrokes.NBrush : WireStrokes.PeBrush;
                    Wire5Brush = WireStrokes.PeBrush;
                    Wire3DashArray = Wire3 || Wire4 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                    Wire4DashArray = Wire5 ? WireStrokes.SolidDashArray : WireStrokes.PeDashArray;
                    Wire5DashArray = WireStrokes.PeDashArray;
                    break;
                default:
                    // Any phase count other than One, Two or Three throws, with the message taken
                    // from a default ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException(nameof(PowerElectrical.PhasesNumber),
                        PowerElectrical.PhasesNumber, new ArgumentOutOfRangeException().Message);
            }
        }
    }
}
