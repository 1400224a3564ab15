/*
 * Holds the state of one selected electrical panel for the panel view and exposes the commands
 * that act on it. Assigning ElectricalPanel is the entry point: it fetches the panel's report
 * definition, hands the panel's devices to the panel diagram view model and the definition to the
 * report settings view model through ViewModelController, and stores the panel in
 * SytaDorController.SelectionData. The other properties are derived from that panel. Each command
 * reads the panel when it runs, logs its own name and delegates to a service on SytaDorController
 * or to SelectionBoxManager.
 */
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.UI.DeviceManager.Interfaces;
using DraneDex.Views.ProgressBar;
using DraneDex.RevitManagers.Elements;
using System.IO;


namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    /// <summary>
    /// Имеет свойство вычисляемое ElectricalData.Instance
    /// </summary>
    public abstract class SelectedPanelViewModel: BaseViewModel
    {
        /// <summary>
        /// Backing field for ElectricalPanel; null means no panel is selected.
        /// </summary>
        private IElectricalPanel _electricalPanel;

        /// <summary>
        /// Конструктор
        /// </summary>
        protected SelectedPanelViewModel() => ElectricalSettings = SytaDorController.ElectricalSettings;


        /// <summary>
        /// Выбранный электрический щит
        /// </summary>
        public IElectricalPanel ElectricalPanel
        {
            get => _electricalPanel;
            set
            {
                // Assigning the panel that is already selected returns here, so the lookups and
                // notifications below run only on a real change.
                if (Equals(value, _electricalPanel)) return;

                _electricalPanel = value;
                OnPropertyChanged(nameof(ElectricalPanel));
                // ElectricalCircuit is derived from the panel, so its change is raised together
                // with the panel's.
                OnPropertyChanged(nameof(ElectricalCircuit));

                // A null panel or a panel without a power panel clears the report definition
                // before returning.
                if (PowerElectricalPanel == null)
                {
                    // ReportDefinition raises no change of its own, so views learn of the cleared
                    // value through ReportsAreExist. The diagram, the report settings and the
                    // selection data are not touched on this path and keep what they held before.
                    ReportDefinition = null;
                    OnPropertyChanged(nameof(PowerElectricalPanel));
                    OnPropertyChanged(nameof(ReportsAreExist));
                    return;
                }

                // The definition is fetched first because the report settings view model below
                // receives this same object.
                ReportDefinition = SytaDorController.ReportDirector.GetReportDefinition(ElectricalPanel);
                // Goes through ViewModelController, whose Instance throws unless Create has run;
                // the panel diagram view model is built on first access if it is not cached yet.
                ViewModelController.PanelDiagramViewModel.ElectricalDeviceContainer = ElectricalPanel.Devices;
                ViewModelController.PanelReportSettingsViewModel.SetReportDefinition(ReportDefinition);
                // Stores the panel in SytaDorController.SelectionData, which is shared state
                // outside this view model.
                SytaDorController.SelectionData.SelectedElectricalPanel = ElectricalPanel;

                // These changes are raised last, after every dependent object holds the new
                // panel's data, so handlers that read them see a consistent state.
                OnPropertyChanged(nameof(PowerElectricalPanel));
                OnPropertyChanged(nameof(PowerElectricalCircuit));
                OnPropertyChanged(nameof(ReportsAreExist));
            }
        }


        /// <summary>
        /// Forwards to the panel devices view model, which ViewModelController wires to the same
        /// PanelDiagramViewModel that the ElectricalPanel setter fills with devices.
        /// </summary>
        public IDevicesManagerViewModel DevicesManagerViewModel =>
            ViewModelController.PanelDevicesViewModel.DevicesManagerViewModel;


        /// <summary>
        /// Все электротехнические данные.
        /// </summary>
        public ElectricalData ElectricalData => ElectricalData.Instance;


        /// <summary>
        /// Выбранный групповой щиток
        /// </summary>
        public IPowerElectricalPanel PowerElectricalPanel => ElectricalPanel?.PowerElectricalPanel;


        /// <summary>
        /// The ElectricalPanel setter never raises a change for this property.
        /// </summary>
        public IPowerElectrical PowerElectrical => PowerElectricalPanel.PowerElectrical;


        /// <summary>
        /// Выбранная электрическая цепь
        /// </summary>
        public IElectricalCircuit ElectricalCircuit => ElectricalPanel?.ElectricalCircuit;


        /// <summary>
        /// Выбранная электрическая цепь
        /// </summary>
        public IPowerElectricalCircuit PowerElectricalCircuit => ElectricalCircuit.PowerElectricalCircuit;


        /// <summary>
        /// Настройки электрооборудования.
        /// </summary>
        public IElectricalSettings ElectricalSettings { get; set; }

        
        /// <summary>
        /// Описание отчетной ведомости.
        /// </summary>
        public IReportDefinition ReportDefinition { get; set; }


        /// <summary>
        /// Отчетные ведомости созданы.
        /// </summary>
        public bool ReportsAreExist => ReportDefinition?.IsCreated ?? false;


        /// <summary>
        /// Команда - Показать окно настроек классификации нагрузок.
        /// </summary>
        public ICommand ShowLoadClassificationSettingsCommand =>
            new CommandHandler()
            {
                CanExecuteFunc = () => PowerElectricalPanel != null,
                CommandAction = () =>
                {
                    // Each read of a command property builds a new CommandHandler, and its lambdas
                    // read this view model's current panel whenever they are evaluated.
                    Logger.Info("SelectedPanelViewModel.ShowLoadClassificationSettingsCommand");
                    // This passes PowerElectrical, which throws when the selected panel has no
                    // power panel, so the command runs only with one.
                    ContentViewModel.SetLoadClassificationSettingsView(PowerElectrical);
                }
            };


        /// <summary>
        /// Команда - Выбор оборудования для подключения нагрузки.
        /// </summary>
        public ICommand SelectCircuitEquipmentPanelCommand =>
            new CommandHandler()
            {
                CanExecuteFunc = () => true,
                CommandAction = () =>
                {
                    // There is no catch here, so exceptions from the selector propagate to the
                    // caller, but the progress bar is still closed first.
                    try
                    {
                        Logger.Info("SelectedPanelViewModel.SelectCircuitEquipmentPanelCommand");
                        SytaDorController.ElectricalEquipmentSelector.SelectCircuitEquipment(ElectricalPanel);
                        // Runs only when the selection call returns normally.
                        ViewModelController.PanelDiagramViewModel.RefreshParentCircuitBreaker();
                    }
                    finally
                    {
                        ProgressBarController.Close();
                    }
                }
            };


        /// <summary>
        /// Команда - Перебалансировать нагрузки между фазами.
        /// </summary>
        public ICommand RebalanceLoadOnePanelCommand =>
            new CommandHandler()
            {
                CanExecuteFunc = () => true,
                CommandAction = () =>
                {
                    try
                    {
                        Logger.Info("SelectedPanelViewModel.RebalanceLoadOnePanelCommand");
                        
                        // Rebalances only this panel, by load. The allowed deviation is read from
                        // SytaDorController at run time, not from the ElectricalSettings property
                        // captured in the constructor.
                        SytaDorController.ElectricalCalculator.RebalanceLoad(
                            ElectricalPanel,
                            RebalanceLoadMode.ByLoad,
                            SytaDorController.ElectricalSettings.RebalanceLoadDeviation);
                    }
                    finally
                    {
                        ProgressBarController.Close();
                    }
                }
            };


        /// <summary>
        /// Команда - Создать отчетные ведомости на выбранный щиток.
        /// </summary>
        public ICommand CreateReportCommand =>
            new CommandHandler()
            {
                CanExecuteFunc = () => ElectricalPanel != null && ReportDefinition != null,
                CommandAction = () =>
                {
                    // Only the two file exceptions below are swallowed; any other exception leaves
                    // the action after the finally block runs.
                    try
                    {
                        Logger.Info("SelectedPanelViewModel.CreateReportCommand");
                        // ReportDefinition is set only in the ElectricalPanel setter when a power
                        // panel exists. Otherwise it is null and the command does not run.
                        SytaDorController.ReportDirector.CreateReport(ReportDefinition);
                        // Skipped when CreateReport throws, so ReportsAreExist is re-raised only
                        // after success.
                        OnPropertyChanged(nameof(ReportsAreExist));
                    }
                    catch (FileLoadException) { }
                    catch (FileNotFoundException) { }
                    finally
                    {
                        ProgressBarController.Close();
                        // Errors collected by the report director are shown after the progress bar
                        // closes, on success and on failure alike.
                        SytaDorController.ReportDirector.ShowReportErrors();
                    }
                }
            };


        /// <summary>
        /// Команда - Обновить отчетные ведомости на выбранный щиток.
        /// </summary>
        public ICommand RefreshReportCommand =>
            new CommandHandler()
            {
                CanExecuteFunc = () => ElectricalPanel != null && ReportDefinition != null,
                CommandAction = () =>
                {
                    try
                    {
                        Logger.Info("SelectedPanelViewModel.RefreshReportCommand");
                        // Follows the same flow as creating a report: ReportsAreExist is re-raised
                        // only on success, and the finally block closes the progress bar and shows
                        // the collected errors.
                        SytaDorController.ReportDirector.RefreshReport(ReportDefinition);
                        OnPropertyChanged(nameof(ReportsAreExist));
                    }
                    catch (FileLoadException) { }
                    catch (FileNotFoundException) { }
                    finally
                    {
                        ProgressBarController.Close();
                        SytaDorController.ReportDirector.ShowReportErrors();
                    }
                }
            };


        /// <summary>
        /// Команда - Открыть отчетные ведомости на выбранный щиток.
        /// </summary>
        public ICommand OpenReportCommand =>
            new CommandHandler()
            {
                CanExecuteFunc = () => ElectricalPanel != null && ReportDefinition != null,
                CommandAction = () =>
                {
                    // Unlike create and refresh, opening neither closes the progress bar nor shows
                    // report errors. Its finally block closes the main window instead, even when
                    // opening fails.
                    try
                    {
                        Logger.Info("SelectedPanelViewModel.OpenReportCommand");
                        SytaDorController.ReportDirector.OpenReport(ReportDefinition);
                    }
                    catch (FileLoadException) { }
                    catch (FileNotFoundException) { }
                    finally
                    {
                        SytaDorController.CloseMainWindowAction();
                    }
                }
            };


        /// <summary>
        /// Команда - Удалить отчетные ведомости на выбранный щиток.
        /// </summary>
        public ICommand DeleteReportCommand =>
            new CommandHandler()
            {
                CanExecuteFunc = () => ElectricalPanel != null && ReportDefinition != null,
                CommandAction = () =>
                {
                    try
                    {
                        Logger.Info("SelectedPanelViewModel.DeleteReportCommand");
                        // Deletion closes no progress bar; its finally block only shows the
                        // collected report errors.
                        SytaDorController.ReportDirector.DeleteReport(ReportDefinition);
                        // Re-raised so that bindings read IsCreated of the definition again after
                        // deletion.
                        OnPropertyChanged(nameof(ReportsAreExist));
                    }
                    catch (FileLoadException) { }
                    catch (FileNotFoundException) { }
                    finally
                    {
                        SytaDorController.ReportDirector.ShowReportErrors();
                    }
                }
            };


        /// <summary>
        /// Команда создания автоматической расчетной рамки.
        /// </summary>
        public ICommand SelectionBoxCommand =>
            new CommandHandler()
            {
                CanExecuteFunc = () => ElectricalPanel != null,
                CommandAction = () =>
                {
                    try
                    {
                        Logger.Info("SelectedPanelViewModel.SelectionBoxCommand");
                        // The main window is closed afterwards in every case, including after the
                        // two swallowed file exceptions.
                        SelectionBoxManager.CreateSelectionBox(ElectricalPanel);
                    }
                    catch (FileLoadException) { }
                    catch (FileNotFoundException) { }
                    finally
                    {
                        SytaDorController.CloseMainWindowAction();
                    }
                }
            };


        /// <summary>
        /// Команда - Редактирование комментариев.
        /// </summary>
        public ICommand EditComments =>
            new CommandHandler()
            {
                CanExecuteFunc = () => ElectricalPanel != null,
                CommandAction = () =>
                {
                    // The action writes a log entry and does nothing else.
                    Logger.Info("SelectedPanelViewModel.SelectionBoxCommand");
                }
            };
    }
}
