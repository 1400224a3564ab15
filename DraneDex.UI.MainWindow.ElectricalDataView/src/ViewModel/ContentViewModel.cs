using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraneDex.Controllers.Locker;
using DraneDex.Curves.Plot.ViewModel;
using DraneDex.Curves.Plot.Views;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.UI.DeviceManager.Views;
using DraneDex.UI.LoadClassifications;
using DraneDex.UI.LoadClassificationsSettings;
using DraneDex.UI.MainWindow.ElectricalDataView.Views;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    /// <summary>
    /// Hosts the content panels of the electrical data window. Block views opened through their
    /// setters register a reset action on a stack, so CloseView closes the most recently opened
    /// block first.
    /// </summary>
    public abstract class ContentViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds at most one entry per block slot because the setters check Contains before
        /// pushing. Reopening a slot that is already open keeps its original position in the close
        /// order.
        /// </summary>
        private readonly Stack<Action> _closeViewActionStack = new Stack<Action>();

        private System.Windows.Controls.UserControl _topView;
        private System.Windows.Controls.UserControl _topBlockView;
        private System.Windows.Controls.UserControl _bottomView;
        private System.Windows.Controls.UserControl _bottomBlockView;
        private System.Windows.Controls.UserControl _mainBlockView;
        private System.Windows.Controls.UserControl _secondaryTopBlockView;


        protected ContentViewModel()
        {
        }

        public UserControl BottomView
        {
            get { return _bottomView; }
            set
            {
                _bottomView = value;
                OnPropertyChanged(nameof(BottomView));
            }
        }

        public UserControl BottomBlockView
        {
            get { return _bottomBlockView; }
            set
            {
                _bottomBlockView = value;
                OnPropertyChanged(nameof(BottomBlockView));

                // The method group converts to a new delegate each time, but Contains uses
                // delegate equality (same static method, no target), so the duplicate check still
                // works.
                if (value != null && !_closeViewActionStack.Contains(ResetBottomBlockView))
                    _closeViewActionStack.Push(ResetBottomBlockView);
            }
        }

        public UserControl MainBlockView
        {
            get { return _mainBlockView; }
            set
            {
                _mainBlockView = value;
                OnPropertyChanged(nameof(MainBlockView));

                if (value != null && !_closeViewActionStack.Contains(ResetMainBlockView))
                    _closeViewActionStack.Push(ResetMainBlockView);
            }
        }

        public UserControl TopView
        {
            get { return _topView; }
            set
            {
                _topView = value;
                OnPropertyChanged(nameof(TopView));
            }
        }

        public UserControl TopBlockView
        {
            get { return _topBlockView; }
            set
            {
                _topBlockView = value;
                OnPropertyChanged(nameof(TopBlockView));

                if (value != null && !_closeViewActionStack.Contains(ResetTopBlockView))
                    _closeViewActionStack.Push(ResetTopBlockView);
            }
        }

        public UserControl SecondaryTopBlockView
        {
            get { return _secondaryTopBlockView; }
            set
            {
                _secondaryTopBlockView = value;
                OnPropertyChanged(nameof(SecondaryTopBlockView));

                if (value != null && !_closeViewActionStack.Contains(ResetSecondaryTopBlockView))
                    _closeViewActionStack.Push(ResetSecondaryTopBlockView);
            }
        }

        /// <summary>
        /// Static, so it always acts on the instance held by ViewModelController. It does nothing
        /// when no block view is open.
        /// </summary>
        public static void CloseView()
        {
            var actions = ViewModelController.ContentViewModel._closeViewActionStack;

            if (actions != null && actions.Any())
                actions.Pop()?.Invoke();
        }

        /// <summary>
        /// Closes every block slot and then clears the stack. The resets themselves do not pop
        /// their entries, so without the Clear call stale entries would remain.
        /// </summary>
        public static void ResetAllBlockViews()
        {
            ResetBottomBlockView();
            ResetMainBlockView();
            ResetTopBlockView();
            ResetSecondaryTopBlockView();

            ViewModelController.ContentViewModel._closeViewActionStack.Clear();
        }

        /// <summary>
        /// Resetting a slot this way does not remove its stack entry. A later CloseView can then
        /// pop it and reset the already empty slot.
        /// </summary>
        public static void ResetBottomBlockView()
        {
            // Runs the pending apply action once, before the view is dropped, and clears it so it
            // can never run twice.
            ResetBottomBlockAction?.Invoke();
            ResetBottomBlockAction = null;
            ViewModelController.ContentViewModel.BottomBlockView = null;
        }

        public static void ResetMainBlockView()
        {
            // Errors from the pending apply action are logged and swallowed. If it throws, the
            // action is not cleared and the view stays open.
            try
            {
                // For the load classifications view this applies the user's edits, so closing the
                // main block commits the changes rather than discarding them.
                ResetMainBlockAction?.Invoke();
                ResetMainBlockAction = null;

                ViewModelController.ContentViewModel.MainBlockView = null;
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Errors are logged only at debug level. If it throws, the top block stays open and its
        /// action stays pending.
        /// </summary>
        public static void ResetTopBlockView()
        {
            try
            {
                ResetTopBlockAction?.Invoke();
                ResetTopBlockAction = null;

                ViewModelController.ContentViewModel.TopBlockView = null;
            }
            catch (Exception e)
            {
                Logger.Debug(e);
            }
        }

        private static void ResetSecondaryTopBlockView()
        {
            ResetSecondaryTopBlockAction?.Invoke();
            ResetSecondaryTopBlockAction = null;

            ViewModelController.ContentViewModel.SecondaryTopBlockView = null;
        }

        private static Action ResetBottomBlockAction { get; set; }
        private static Action ResetMainBlockAction { get; set; }
        private static Action ResetTopBlockAction { get; set; }
        private static Action ResetSecondaryTopBlockAction { get; set; }

        /// <summary>
        /// Each read of these commands creates a new handler. They can always execute.
        /// </summary>
        public ICommand CloseBottomBlockCommand =>
            new CommandHandler {CanExecuteFunc = () => true, CommandAction = ResetBottomBlockView};

        public ICommand CloseMainBlockCommand =>
            new CommandHandler {CanExecuteFunc = () => true, CommandAction = ResetMainBlockView};

        public ICommand CloseTopBlockCommand =>
            new CommandHandler {CanExecuteFunc = () => true, CommandAction = ResetTopBlockView};

        public ICommand CloseSecondaryTopBlockCommand =>
            new CommandHandler {CanExecuteFunc = () => true, CommandAction = ResetSecondaryTopBlockView};

        public static void SetCircuitsView() => ViewModelController.ContentViewModel.BottomView = new CircuitsView();

        public static void SetPowerCircuitsView() => ViewModelController.ContentViewModel.BottomView = new ElectricalCircuitsView();

        public static void SetDemandFactorView(IPowerElectrical powerElectrical) =>
            ViewModelController.ContentViewModel.SecondaryTopBlockView = new DemandFactorCircuitView
            {
                PowerElectrical = powerElectrical
            };

        /// <summary>
        /// The check is an exact type comparison, so a subclass of DemandFactorCircuitView would
        /// not count as open.
        /// </summary>
        public static bool CircuitDemandFactorViewIsOpen =>
            ViewModelController.ContentViewModel.SecondaryTopBlockView?.GetType() == typeof(DemandFactorCircuitView);

        /// <summary>
        /// The diagram view model is fed before the view is created, so the view finds its devices
        /// and select mode already set when it binds.
        /// </summary>
        public static void SetCircuitView(IElectricalCircuit electricalCircuit, SelectMode selectMode)
        {
            ViewModelController.CircuitDiagramViewModel.ElectricalDeviceContainer = electricalCircuit.Devices;
            ViewModelController.CircuitDiagramViewModel.SelectMode = selectMode;

            ViewModelController.ContentViewModel.TopBlockView = new CircuitDiagramView();
        }

        /// <summary>
        /// The view's DataContext is cast to CurvesViewModel. The cast throws if the view supplies
        /// any other type.
        /// </summary>
        public static void SetCurvesPlotView(IPowerElectrical powerElectrical)
        {
            var view = new CurvesView(powerElectrical);
            ViewModelController.ContentViewModel.MainBlockView = view;
            var viewModel = (CurvesViewModel) view.DataContext;
            var powerElectricals = viewModel.PowerElectricals;

#if DEBUG
            try
            {
                // Export errors are logged and do not stop the plot view from showing.
                CurvesExporter.SaveCurvesToFile(powerElectrical, 800, 600, @"D:\test\sample.png");
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
#endif
        }

        public static void SetDevicesTableView(Action<IDevice> selectDeviceAction,
            Func<IProductModel, IEnumerable> getValidDevicesFunc)
        {
            // The shared table view model gets the new view's grid and list box, so only the most
            // recently opened table is driven by it.
            var view = new DevicesTableView {DataContext = ViewModelController.DevicesTableViewModel};

            ViewModelController.DevicesTableViewModel.DataGrid = view.DevicesDataGrid;
            ViewModelController.DevicesTableViewModel.ListBox = view.DevicesListBox;

            ViewModelController.DevicesTableViewModel.GetValidDevicesFunc = getValidDevicesFunc;
            ViewModelController.DevicesTableViewModel.SelectDeviceAction = selectDeviceAction;

            ViewModelController.ContentViewModel.BottomBlockView = view;
        }

        public static void SetEditCommentsView(string text, Action<string> saveTextAction) =>
            ViewModelController.ContentViewModel.TopBlockView = new TextEditorView
            {
                Text = text,
                SaveTextAction = saveTextAction
            };

        public static void SetLoadClassificationsView(ILoadClassification selectedLoadClassification)
        {
            var view = new LoadClassificationsView(selectedLoadClassification);

            // Set before MainBlockView is assigned, so the apply action is in place by the time
            // the slot can be closed.
            ResetMainBlockAction = view.ApplyChangesAction;

            ViewModelController.ContentViewModel.MainBlockView = view;
        }

        public static void SetLoadClassificationSettingsView(IPowerElectrical powerElectrical) =>
            ViewModelController.ContentViewModel.MainBlockView = new LoadClassificationSettingsView(powerElectrical);

        public static void SetPanelView() => ViewModelController.ContentViewModel.TopView = new SelectedPanelView();

        public static void SetSelectStandardLowVoltageCompletePanelView(IElectricalPanel electricalPanel) =>
            ViewModelController.ContentViewModel.TopBlockView = new StandardLowVoltageCompletePanelView(electricalPanel);

        public static void SetSparePhasesView() => ViewModelController.ContentViewModel.MainBlockView = new SparePhasesView();
    }
}
