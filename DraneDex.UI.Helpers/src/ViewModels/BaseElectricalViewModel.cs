/*
 * Base view model that mirrors the selected electrical circuit and panel from the controller's
 * shared selection data. The constructor subscribes to one of two selection events, chosen by the
 * given type, and seeds both properties from the current selection. The second property is derived
 * through the circuit-panel link. Passing a previous instance unhooks that instance's handler
 * first, so the replaced view model stops receiving that event. The handlers apply a change only
 * while the panel manager view is shown and the new selection is non-null.
 */
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Controllers.Events;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Resources.View.Base.ViewModels;

namespace DraneDex.UI.Helpers.ViewModels
{
    public abstract class BaseElectricalViewModel : BaseViewModel
    {
        protected BaseElectricalViewModel(ElectricalType viewElectricalType, BaseElectricalViewModel instance)
        {
            // Any other ElectricalType subscribes to nothing and never assigns either property.
            switch (viewElectricalType)
            {
                case ElectricalType.ElectricalCircuit:
                    // Removing the old instance's handler before adding this one stops both view
                    // models from reacting to the same selection change.
                    if (instance != null) SytaDorController.SelectionData.SelectedElectricalCircuitChanged -= instance.OnSelectedElectricalCircuitChanged;
                    SytaDorController.SelectionData.SelectedElectricalCircuitChanged += OnSelectedElectricalCircuitChanged;
                    SetElectricalCircuit();
                    break;
                case ElectricalType.ElectricalPanel:
                    if (instance != null) SytaDorController.SelectionData.SelectedElectricalPanelChanged -= instance.OnSelectedElectricalPanelChanged;
                    SytaDorController.SelectionData.SelectedElectricalPanelChanged += OnSelectedElectricalPanelChanged;
                    SetElectricalPanel();
                    break;
            }
        }

        private void SetElectricalCircuit()
        {
            // With no circuit selected, the panel becomes null too.
            ElectricalCircuit = SytaDorController.SelectionData.SelectedElectricalCircuit;
            ElectricalPanel = ElectricalCircuit?.ElectricalPanel;
        }

        private void SetElectricalPanel()
        {
            ElectricalPanel = SytaDorController.SelectionData.SelectedElectricalPanel;
            ElectricalCircuit = ElectricalPanel?.ElectricalCircuit;
        }

        public virtual IElectricalCircuit ElectricalCircuit { get; set; }

        public virtual IElectricalPanel ElectricalPanel { get; set; }

        /// <summary>
        /// Events outside the panel manager view, or with a null circuit, are ignored and the
        /// previous selection stays; for example, clearing the selection does not clear these
        /// properties.
        /// </summary>
        protected virtual void OnSelectedElectricalCircuitChanged(
            object sender,
            SelectedElectricalCircuitChangedArgs args)
        {
            if (SytaDorController.ViewController.CurrentViewContent != ViewContent.ElectricalPanelManager ||
                args.ElectricalCircuit == null) return;
            ElectricalCircuit = args.ElectricalCircuit;
            ElectricalPanel = args.ElectricalCircuit.ElectricalPanel;
        }

        /// <summary>
        /// Mirrors the circuit handler: the panel is taken from the event and the circuit is
        /// derived from it.
        /// </summary>
        protected virtual void OnSelectedElectricalPanelChanged(
            object sender,
            SelectedElectricalPanelChangedArgs args)
        {
            if (SytaDorController.ViewController.CurrentViewContent != ViewContent.ElectricalPanelManager ||
                args.ElectricalPanel == null) return;
            ElectricalPanel = args.ElectricalPanel;
            ElectricalCircuit = args.ElectricalPanel.ElectricalCircuit;
        }
    }
}
