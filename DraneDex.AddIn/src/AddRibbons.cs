/*
 * Registers the add-in's startup work with Revit and builds its ribbon tab. OnStartup runs in a
 * fixed order: version logging, proxy setup, the periodic statistics timer, Entity Framework
 * configuration for the two device databases, failure definitions, UI culture, and finally the
 * ribbon. Each Add call on RibbonFactory targets the panel created most recently, so the order of
 * calls in AddRibbonTab sets where every button lands. RibbonPanelActivator holds the About panel
 * and the update button so that CheckForToken can block or unblock panels and CheckForUpdate can
 * show or hide the button.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using DraneDex.AddIn.RibbonPanels;
using DraneDex.AddIn.RibbonPanels.About;
using DraneDex.AddIn.RibbonPanels.Calculations;
using DraneDex.AddIn.RibbonPanels.Electrical;
using DraneDex.AddIn.RibbonPanels.Loading;
using DraneDex.AddIn.RibbonPanels.Reports;
using DraneDex.AddIn.RibbonPanels.Tools;
using DraneDex.AddIn.RibbonPanels.View;
using DraneDex.AddIn.Timers;
using DraneDex.DevicesDataBase.Context;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.Async;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Model.Elements;
using DraneDex.RevitManagers.Failures;
using DraneDex.RevitManagers.SharedParameters;
using DraneDex.Resources.Common;
using DraneDex.ServicePrograms.Logger;
using DraneDex.ServicePrograms.Net;
using Newtonsoft.Json;
using NkuSelector.Context;
using ServicePrograms.NetworkRequests;
using Assembly = System.Reflection.Assembly;
using Revit = DraneDex.Resources.Common.Revit;

namespace DraneDex.AddIn
{
    [Transaction(TransactionMode.Manual)]
    public class AddRibbons : IExternalApplication
    {
        /// <summary>
        /// Used in the activation log messages and passed to AppPaths for the statistics timer.
        /// </summary>
        private static readonly string ApplicationName = AppInfo.Name;
        private const int AuthenticationCheckInterval = 60000;
        /// <summary>
        /// Handed to SendStatsTimer.Start; the unit is whatever that timer expects.
        /// </summary>
        private const int SendStatsInterval = 36000;

        /// <summary>
        /// Kept so CheckForToken can initialize RevitTask with the same application object after
        /// startup has returned.
        /// </summary>
        private UIControlledApplication _uiControlledApplication;

        /// <summary>
        /// There is nothing to release, so shutdown always reports success.
        /// </summary>
        public Result OnShutdown(UIControlledApplication app)
        {
            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            try
            {
                _uiControlledApplication = application;

                Logger.Info("Revit version: " + application.ControlledApplication.VersionNumber);
                Logger.Info($".NET Framework version: {DotNetFrameworkHelper.GetVersion()}");
                Logger.Info($"{AppInfo.Name} version: {Assembly.GetExecutingAssembly().GetName().Version}");
                Logger.Info($"{AppInfo.Name} is starting ...");

                // Both flags are set before any service below runs, so everything created
                // afterwards sees timing logging and Revit mode switched on.
                ExecuteTimeLogger.LogTime = true;
                StartConfiguration.IsRevitMode = true;

                // The proxy is initialized before the HTTP client and statistics timer are
                // created, because both send network requests.
                GlobalProxySettings.InitializeProxy();

                var appHttpClient = new AppHttpClient();
                var appPaths = new AppPaths(ApplicationName);
                // The "SYTADOR" key matches the application key that AuthManager sends to the helper
                // process.
                var sendStatsTimer = new SendStatsTimer("SYTADOR", appHttpClient, appPaths);
                sendStatsTimer.Start(SendStatsInterval);

                // Must run before any database context is opened, because it sets the connection
                // strings those contexts read.
                ConfigureEntityFramework();

                SetFailureDefinitions();

                // The culture is set before the ribbon is built, so that localized resource
                // strings such as the tab name are read in Revit's language.
                RevitPatches.SetCurrentCulture(application.ControlledApplication.Language);
                AddRibbonTab(application);
                return Result.Succeeded;
            }
            catch (Exception exception)
            {
                // Any exception during startup is logged and the add-in reports Failed instead of
                // letting the exception reach Revit.
                Logger.Error(exception);
                return Result.Failed;
            }
        }

        private static void ConfigureEntityFramework()
        {
            // The devices database uses its built-in default connection string.
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;

            // The Nku database is addressed as a file inside the add-in's own directory, so that
            // file must be deployed next to the assembly.
            NkuSchemeSetting.ConnectionString = Path.Combine(AssemblyHelper.ExecutingAssemblyDirectory, AppInfo.NkuSchemeName);

            // DbConfiguration.LoadConfiguration loads the Entity Framework configuration from the
            // assembly of each context type, once for each of the two databases.
            DbConfiguration.LoadConfiguration(typeof(SytaDorDevicesContext));
            DbConfiguration.LoadConfiguration(typeof(NkuContext));
        }

        private static void SetFailureDefinitions()
        {
            FailureManager.RegisterFailureDefinitions();
        }

        private static void AddRibbonTab(UIControlledApplication application)
        {
            // The same name is later used to find the tab in ComponentManager.Ribbon for styling,
            // so both uses must read this one value.
            var ribbonTabName = Properties.Resources.RibbonTabName;

            // The factory keeps track of the current tab and panel, so no panel is passed to the
            // Add calls below.
            var ribbonFactory = new RibbonFactory(application);
            ribbonFactory.CreateRibbonTab(ribbonTabName);

            // This first panel only shows in project documents and carries the background image
            // set right after it.
            ribbonFactory.CreateRibbonPanel("BIM Electrical Design", RibbonVisible.Project);
            ribbonFactory.SetBackgroundImage(Properties.Resources.ElectricalDesign_259x94);

            #region ==== Electrical Systems ().... ====

            ribbonFactory.CreateRibbonPanel(Revit.RibbonPanels.ElectricalSystems);

            ribbonFactory.AddPushButton(new ElectricalManagerCommand());
            ribbonFactory.AddPushButton(new LoadClassificationsCommand());

            // Buttons added after AddSlideOut go to the panel's slide-out area, not the visible
            // row.
            ribbonFactory.AddSlideOut();
            ribbonFactory.AddPushButton(new ElectricalManagerOneBranchCommand());

            #endregion

            ribbonFactory.CreateRibbonPanel(Revit.RibbonPanels.Calculations);

            ribbonFactory.AddPushButton(new CalculateCableRoutingCommand());
            ribbonFactory.AddPushButton(new CalculateAllLoadsCommand());
            ribbonFactory.AddPushButton(new SelectCircuitEquipmentAllPanelsCommand());

            ribbonFactory.AddSlideOut();

            // Each flow panel is one column of the slide-out: this call adds the labels and the
            // next call adds their text boxes in the same order, so row n of the labels sits
            // beside row n of the text boxes.
            ribbonFactory.AddItemsToFlowPanel(new List<IRibbonDefinition>
            {
                RibbonItemDefinitions.CableLengthReserveLabelDefinition,
                RibbonItemDefinitions.CircuitBreakerDeviationLabelDefinition,
                RibbonItemDefinitions.RebalanceLoadDeviationLabelDefinition
            });
            ribbonFactory.AddItemsToFlowPanel(new List<IRibbonDefinition>
            {
                RibbonItemDefinitions.CableLengthReserveTextBoxDefinition,
                RibbonItemDefinitions.CircuitBreakerDeviationTextBoxDefinition,
                RibbonItemDefinitions.RebalanceLoadDeviationTextBoxDefinition
            });
            
            // EmptyRibbonDefinition fills the third row so this label column and its text-box
            // column both have three entries and stay aligned.
            ribbonFactory.AddItemsToFlowPanel(new List<IRibbonDefinition>
            {
                RibbonItemDefinitions.DesignTemperatureLabelDefinition,
                RibbonItemDefinitions.VoltageDropAllowableLabelDefinition,
                new EmptyRibbonDefinition()
            });
            ribbonFactory.AddItemsToFlowPanel(new List<IRibbonDefinition>
            {
                RibbonItemDefinitions.DesignTemperatureTextBoxDefinition,
                RibbonItemDefinitions.VoltageDropAllowableTextBoxDefinition,
                new EmptyRibbonDefinition()
            });

            ribbonFactory.CreateRibbonPanel(Revit.RibbonPanels.Reports);

            ribbonFactory.AddPushButton(new ReportsCommand());
            ribbonFactory.AddPushButton(new PanelReportsCommand());
            // The second argument is a visibility rule, so this button only appears when the
            // active view belongs to a report the add-in created.
            ribbonFactory.AddPushButton(
                new RefreshReportCommand(),
                RibbonVisibleFunctions.ActiveViewOfCreatedReport);
            ribbonFactory.AddPushButton(
                new OpenReportCommand(),
                RibbonVisibleFunctions.ActiveViewIsScheduleOfCreatedReport);
            ribbonFactory.AddPushButton(
                new OpenScheduleCommand(),
                RibbonVisibleFunctions.ActiveViewIsViewSheetOfScheduleReport);

            ribbonFactory.AddSlideOut();
            ribbonFactory.AddPushButton(new RefreshAllScheduleReportsCommand());
            ribbonFactory.AddPushButton(new RefreshAllPanelReportsCommand());
            ribbonFactory.AddPushButton(new DeleteOldFormatReportsCommand());

            ribbonFactory.CreateRibbonPanel(Revit.RibbonPanels.Tools);

            ribbonFactory.AddPushButton(new CopyRoomsAndSpacesCommand());

            ribbonFactory.AddSlideOut();
            ribbonFactory.AddPushButton(new DeleteSharedParameters());

            ribbonFactory.CreateRibbonPanel(Revit.RibbonPanels.View);

            ribbonFactory.AddPushButton(new SelectionBoxCircuitElementsCommand());
            ribbonFactory.AddPushButton(new CreateElectricalCircuitFilterCommand());
            ribbonFactory.AddPulldownButton(
                new List<IDefinitionExternalCommand>
                {
                    new AddTracePathFilterCommand(),
                    new RemoveFiltersFromViewCommand(),
                    new RemoveFiltersFromDocumentCommand()
                },
                new ViewFilterDefinition());

            ribbonFactory.AddPulldownButton(
                new List<IDefinitionExternalCommand>
                {
                    new TracePathCircuitCommand(),
                    new DeleteTracePathsCommand()
                },
                new PathDefinition());

            ribbonFactory.CreateRibbonPanel(Revit.RibbonPanels.Loading);

            ribbonFactory.AddPushButton(new LoadFamiliesCommand());

            // The About panel is kept so RibbonPanelActivator can handle it separately from the
            // other panels it blocks.
            var aboutRibbonPanel = ribbonFactory.CreateRibbonPanel(Revit.RibbonPanels.About);
            ribbonFactory.AddPulldownButton(
                new List<IDefinitionExternalCommand>
                {
                    new ProxySettingsCommand(),
                    new LogManagerCommand(),
                    new AboutCommand()
                },
                new AboutDefinition());

            RibbonPanelActivator.AboutRibbonPanel = aboutRibbonPanel;
            // The update button is stored so CheckForUpdate can hide it and show it again only
            // when a newer version exists.
            RibbonPanelActivator.UpdateButton = ribbonFactory.AddPushButton(new UpdateCommand());

            // Styling runs last, because it walks the panels that already exist on the finished
            // tab.
            SetZallanexElectricRibbonStyle(ribbonTabName);
        }

        private static void SetZallanexElectricRibbonStyle(string ribbonTabName)
        {
            // Reaches the ribbon through the Autodesk.Windows control layer, because the Revit UI
            // API has no colour settings; the tab is found by its display name.
            var ribbonControl = ComponentManager.Ribbon;
            var ribbonTab = ribbonControl.Tabs.FirstOrDefault(n => n.Name == ribbonTabName);
            if (ribbonTab is null)
                return;

            foreach (var panel in ribbonTab.Panels)
            {
                // Every title bar gets the same fixed RGB colour, but a panel that already has a
                // background, such as one with an image, keeps it and only empty ones are filled
                // white.
                panel.CustomPanelTitleBarBackground = new SolidColorBrush(Color.FromRgb(61, 205, 88));
                if (panel.CustomPanelBackground is null)
                    panel.CustomPanelBackground = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Проверка токена
        /// </summary>
        private async void CheckForToken()
        {
            Logger.Info("Check For Token...");

            // Panels are blocked before the check and only unblocked on success, so a failed or
            // missing token leaves them blocked.
            RibbonPanelActivator.BlockRibbonPanels();

            try
            {
                // RevitTask must be initialized before RunAsync is used in the callback below.
                RevitTask.Initialize(_uiControlledApplication);
                // The callback runs on the background thread that AuthManager starts, so
                // unblocking is routed through RevitTask.RunAsync back into a context where the
                // Revit API may be called.
                new AuthManager("SYTADOR").RefreshToken(async success =>
                {
                    if (success)
                    {
                        Logger.Info("The token was received.");
                        Logger.Info($"{ApplicationName} is activated.");
                        await RevitTask.RunAsync(RibbonPanelActivator.UnblockRibbonPanels);
                    }
                    else
                    {
                        Logger.Warn("The token was not received.");
                        Logger.Warn($"{ApplicationName} is not activated.");
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private static async Task<bool> Authenticate()
        {
            var status = false;
            new AuthManager("SYTADOR").RefreshToken(success => { status = success; });
            return status;
        }


        /// <summary>
        /// Проверка обновлений
        /// </summary>
        private static async void CheckForUpdate()
        {
            // The button is hidden first, so it stays hidden when the check finds nothing or
            // throws.
            RibbonPanelActivator.HideUpdateButton();

            var applicationName = AppInfo.Name;
            Logger.Info($"{applicationName} update request ...");

            var currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            try
            {
                var newerVersions = await ServicePrograms.About.Versions.CheckVersion.GetNewerVersions(currentVersion);
                if (newerVersions.Any())
                {
                    // Several newer releases can be returned; only the highest version number is
                    // logged.
                    var newVersion = newerVersions.Max(n => n.VersionNumber);
                    Logger.Info($"There is a new {applicationName} update: {newVersion}.");
                    RibbonPanelActivator.ShowUpdateButton();
                }
                else
                {
                    Logger.Info($"No new {applicationName} updates.");
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }
    }
}
