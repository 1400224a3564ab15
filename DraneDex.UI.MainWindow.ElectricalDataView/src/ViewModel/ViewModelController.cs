/*
 * Keeps one shared set of view models behind static properties, so view models can reach one
 * another without passing references. Create must run first: it stores a new controller in a
 * static field, and every static property goes through Instance, which throws until then and again
 * after Dispose. Most view models are built on first read and cached. CreateSelectedPanelViewModel
 * drops the device, diagram, table and cabinet view models so that later reads rebuild them
 * alongside the new selected-panel view model.
 */
using DraneDex.Controllers;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices;
using DraneDex.UI.DeviceManager.ViewModels;
using System;

 
namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    /// <summary>
    /// Класс-контроллер для ViewModel-ей.
    /// </summary>
    public class ViewModelController: IDisposable
    {
        #region SelfFields

        /// <summary>
        /// The single live controller, set by Create and cleared by Dispose.
        /// </summary>
        private static ViewModelController _instance;

        private CircuitDevicesViewModel _circuitDevicesViewModel;
        private CircuitDevicesViewModel _panelCircuitDevicesViewModel;
        private ContentViewModel _contentViewModel;
        private PowerDevicesManagerViewModel _circuitDiagramViewModel;
        private PowerDevicesManagerViewModel _panelDiagramViewModel;
        private DevicesTableViewModel _devicesTableViewModel;
        private ElectricalDataViewModel _electricalDataViewModel;
        private PanelReportSettingsViewModel _panelReportSettingsViewModel;
        private SelectedPanelViewModel _selectedPanelViewModel;
        private StandardLowVoltageCompletePanelViewModel _standardLowVoltageCompletePanelViewModel;


        #endregion

        
        #region CoreFunctions


        /// <summary>
        /// Throws NullReferenceException naming the field when Create has not run or Dispose has
        /// cleared it, instead of returning null.
        /// </summary>
        private static ViewModelController Instance =>_instance ?? throw new NullReferenceException(nameof(_instance));

        
        private ViewModelController() { }

        
        /// <summary>
        /// Each call replaces the previous controller, and with it every cached view model; the old
        /// controller is not disposed.
        /// </summary>
        public static ViewModelController Create() => _instance = new ViewModelController();
        #endregion


        #region ViewModels


        /// <summary>
        /// Reading this also creates CircuitDiagramViewModel if needed, because the new model is
        /// wired to it.
        /// </summary>
        public static CircuitDevicesViewModel CircuitDevicesViewModel =>
            Instance._circuitDevicesViewModel ??= new CtorCircuitDevicesViewModel
            {
                DevicesManagerViewModel = CircuitDiagramViewModel, 
                CircuitBreakerLabel = DeviceLabel.NoLabel
            };


        /// <summary>
        /// Wired to PanelDiagramViewModel, the same object that SelectedPanelViewModel fills with
        /// the selected panel's devices.
        /// </summary>
        public static CircuitDevicesViewModel PanelDevicesViewModel =>
            Instance._panelCircuitDevicesViewModel ??= new CtorCircuitDevicesViewModel
            {
                DevicesManagerViewModel = PanelDiagramViewModel, 
                CircuitBreakerLabel = DeviceLabel.NoLabel
            };


        public static ContentViewModel ContentViewModel => 
            Instance._contentViewModel ??= new CtorContentViewModel();


        public static PowerDevicesManagerViewModel CircuitDiagramViewModel => 
            Instance._circuitDiagramViewModel ??= new CtorPowerDevicesManagerViewModel();


        public static PowerDevicesManagerViewModel PanelDiagramViewModel => 
            Instance._panelDiagramViewModel ??= new CtorPowerDevicesManagerViewModel();


        public static DevicesTableViewModel DevicesTableViewModel =>
            Instance._devicesTableViewModel ??= new CtorDevicesTableViewModel();


        public static ElectricalDataViewModel ElectricalDataViewModel
        {
            get
            {
                // Does not use ??= because creation must be followed by SetSelectedElements.
                if (Instance._electricalDataViewModel != null)
                    return Instance._electricalDataViewModel;

                // Stored before SetSelectedElements runs, so a read of this property during that
                // call returns the same object instead of building another.
                Instance._electricalDataViewModel = new CtorElectricalDataViewModel();
                Instance._electricalDataViewModel.SetSelectedElements();
                return Instance._electricalDataViewModel;
            }
        }


        public static PanelReportSettingsViewModel PanelReportSettingsViewModel =>
            Instance._panelReportSettingsViewModel ??= new CtorPanelReportSettingsViewModel();


        /// <summary>
        /// Not created lazily: reading it before CreateSelectedPanelViewModel throws.
        /// </summary>
        public static SelectedPanelViewModel SelectedPanelViewModel =>
            Instance._selectedPanelViewModel ?? 
            throw new NullReferenceException(nameof(SelectedPanelViewModel));


        public static StandardLowVoltageCompletePanelViewModel StandardLowVoltageCompletePanelViewModel =>
            Instance._standardLowVoltageCompletePanelViewModel ??= new CtorStandardLowVoltageCompletePanelViewModel();
        

        public static SelectedPanelViewModel CreateSelectedPanelViewModel()
        {
            // Clears six cached view models so that their next reads build fresh ones.
            // ContentViewModel, ElectricalDataViewModel and PanelReportSettingsViewModel are kept.
            Instance._circuitDevicesViewModel = null;
            Instance._circuitDiagramViewModel = null;
            Instance._devicesTableViewModel = null;
            Instance._panelCircuitDevicesViewModel = null;
            Instance._panelDiagramViewModel = null;
            Instance._standardLowVoltageCompletePanelViewModel = null;

            // Assigns and returns the new view model in one expression; the previous one is no
            // longer reachable through the controller.
            return Instance._selectedPanelViewModel = new CtorSelectedPanelViewModel();
        }


        #endregion
        #region Disposable


        public void Dispose()
        {
            Logger.Debug("ViewModelController.Dispose()");
            // Clears the static field whether or not this object is the current controller; cached
            // view models are released, not disposed.
            _instance = null; 
        }


        #endregion

        #region Constructors


        /// <summary>
        /// These empty subclasses let the controller instantiate the view model types.
        /// SelectedPanelViewModel and StandardLowVoltageCompletePanelViewModel are abstract with
        /// protected constructors.
        /// </summary>
        private class CtorCircuitDevicesViewModel : CircuitDevicesViewModel { }


        private class CtorContentViewModel : ContentViewModel { }


        private class CtorPowerDevicesManagerViewModel : PowerDevicesManagerViewModel { }


        private class CtorDevicesTableViewModel : DevicesTableViewModel { }


        private class CtorElectricalDataViewModel : ElectricalDataViewModel { }


        private class CtorPanelReportSettingsViewModel : PanelReportSettingsViewModel { }


        private class CtorSelectedPanelViewModel : SelectedPanelViewModel { }


        private class CtorStandardLowVoltageCompletePanelViewModel : StandardLowVoltageCompletePanelViewModel { }


        #endregion
    }
}
