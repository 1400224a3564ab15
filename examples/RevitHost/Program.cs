/*
 * Does Revit's part in starting the add-in, on the Revit stand-ins: reads the manifest (DraneDex.addin,
 * given on the command line or lying beside this program), loads the assembly each entry names, creates
 * the application (public or not) and calls OnStartup with its own UIControlledApplication. It then
 * opens a project document and activates its view, as Revit does, prints the ribbon the add-in built
 * (tabs, panels in order, their buttons, labels and text boxes with their values), closes the document
 * and calls OnShutdown. Where a step throws (under Mono, WPF: ribbon images, windows, the progress bar),
 * it prints what stopped it and goes on with the next step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Windows;
using RibbonButton = Autodesk.Windows.RibbonButton;
using RibbonPanel = Autodesk.Revit.UI.RibbonPanel;

namespace RevitHost
{
    internal static class Program
    {
        private const string RevitVersion = "2022";

        private static readonly List<(string Name, IExternalApplication Application, UIControlledApplication UiApplication)> Started =
            new List<(string, IExternalApplication, UIControlledApplication)>();

        private static int Main(string[] args)
        {
            var manifestPath = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DraneDex.addin"));
            if (!File.Exists(manifestPath))
            {
                Console.Error.WriteLine($"No manifest at {manifestPath}. Usage: RevitHost.exe [path/to/DraneDex.addin]");
                return 1;
            }

            Console.WriteLine($"Manifest: {manifestPath}");

            // The add-in's own dependencies are found beside it, whatever version it names (as Revit's
            // loading of an add-in from its folder does; Mono does not look there by itself).
            var addInDirectory = Path.GetDirectoryName(manifestPath);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                var path = Path.Combine(addInDirectory, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };

            var session = new Application(RevitVersion);
            var controlledApplication = new ControlledApplication(session);

            foreach (var addIn in XDocument.Load(manifestPath).Root.Elements("AddIn").Where(n => (string)n.Attribute("Type") == "Application"))
            {
                var name = (string)addIn.Element("Name");
                var className = (string)addIn.Element("FullClassName");
                var assemblyPath = Path.Combine(Path.GetDirectoryName(manifestPath), (string)addIn.Element("Assembly"));
                var uiApplication = new UIControlledApplication(controlledApplication, new AddInId(Guid.Parse((string)addIn.Element("ClientId"))));

                Run($"OnStartup of {name} ({className})", () =>
                {
                    var type = Assembly.LoadFrom(assemblyPath).GetType(className, true);
                    var application = (IExternalApplication)Activator.CreateInstance(type, true);
                    Started.Add((name, application, uiApplication));
                    return application.OnStartup(uiApplication);
                });
            }

            // Revit opens a project, then activates its view in every add-in's session and runs the
            // external events raised meanwhile once it is idle.
            var document = new Document(session, "Project");
            var view = document.AddElement(new View { Name = "Level 1" });
            document.ActiveView = view;
            Run("opening the project", () => controlledApplication.OnDocumentOpened(document));
            foreach (var (_, _, uiApplication) in Started)
                Run("activating its view", () => uiApplication.OnViewActivated(new ViewActivatedEventArgs(document, null, view)));
            Run("running the raised external events", () => ExternalEvent.ExecutePending(new UIApplication(session)));

            PrintRibbon();

            Run("closing the project", () => controlledApplication.OnDocumentClosing(document));
            foreach (var (name, application, uiApplication) in Started)
                Run($"OnShutdown of {name}", () => application.OnShutdown(uiApplication));

            return 0;
        }

        private static void Run(string step, Action action) => Run(step, () =>
        {
            action();
            return (Result?)null;
        });

        /// <summary>
        /// Runs a step and prints its result; when it fails or throws, also the exceptions raised during
        /// it and the assemblies that could not be loaded (the add-in catches and logs most failures
        /// itself).
        /// </summary>
        private static void Run(string step, Func<Result?> action)
        {
            var thrown = new List<Exception>();
            EventHandler<System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs> record = (sender, e) =>
            {
                if (!thrown.Contains(e.Exception))
                    thrown.Add(e.Exception);
            };
            // Under Mono a missing assembly (WPF) found while compiling a method raises no
            // first-chance exception, but asks the host to resolve it.
            var missing = new List<string>();
            ResolveEventHandler resolve = (sender, e) =>
            {
                if (!e.Name.Split(',')[0].EndsWith(".resources") && !missing.Contains(e.Name))
                    missing.Add(e.Name);
                return null;
            };
            AppDomain.CurrentDomain.FirstChanceException += record;
            AppDomain.CurrentDomain.AssemblyResolve += resolve;
            Result? result = null;
            Exception stopped = null;
            try
            {
                result = action();
            }
            catch (Exception exception)
            {
                stopped = exception is TargetInvocationException && exception.InnerException != null ? exception.InnerException : exception;
            }
            finally
            {
                AppDomain.CurrentDomain.FirstChanceException -= record;
                AppDomain.CurrentDomain.AssemblyResolve -= resolve;
            }

            Console.WriteLine($"{step}: {(stopped != null ? $"stopped by {Describe(stopped)}" : result?.ToString() ?? "done")}");
            if (stopped == null && (result == null || result == Result.Succeeded))
                return;
            foreach (var exception in thrown.Where(n => n != stopped && !(n is TargetInvocationException)))
                Console.WriteLine($"  thrown: {Describe(exception)}");
            foreach (var name in missing)
                Console.WriteLine($"  could not load: {name}");
        }

        private static string Describe(Exception exception)
        {
            var method = exception.TargetSite;
            var where = method == null ? "" : $" (in {method.DeclaringType?.FullName}.{method.Name})";
            return $"{exception.GetType().Name}: {exception.Message.Split('\n')[0].Trim()}{where}";
        }

        private static void PrintRibbon()
        {
            foreach (var tab in ComponentManager.Ribbon.Tabs)
            {
                Console.WriteLine($"Tab \"{tab.Title}\"");
                var revitPanels = Started.SelectMany(n => GetRibbonPanels(n.UiApplication, tab.Name)).ToList();
                foreach (var panel in tab.Panels)
                {
                    Console.WriteLine($"  Panel \"{panel.Source.Title}\"{State(panel.IsVisible, panel.IsEnabled)}");
                    var revitPanel = revitPanels.FirstOrDefault(n => n.Name == panel.Source.Name);
                    foreach (var item in panel.Source.Items)
                        PrintItem(item, revitPanel, "    ");
                }
            }
        }

        private static IEnumerable<RibbonPanel> GetRibbonPanels(UIControlledApplication application, string tabName)
        {
            try
            {
                return application.GetRibbonPanels(tabName);
            }
            catch (KeyNotFoundException)
            {
                return Enumerable.Empty<RibbonPanel>();
            }
        }

        private static void PrintItem(Autodesk.Windows.RibbonItem item, RibbonPanel revitPanel, string indent)
        {
            switch (item)
            {
                case RibbonPanelBreak _:
                    Console.WriteLine($"{indent}-- slide-out --");
                    break;
                case RibbonFlowPanel flowPanel:
                    Console.WriteLine($"{indent}Column");
                    foreach (var row in flowPanel.Items)
                        PrintItem(row, revitPanel, indent + "  ");
                    break;
                case RibbonTextBox textBox:
                    Console.WriteLine($"{indent}Text box {textBox.Name} = \"{textBox.TextValue}\"{State(textBox.IsVisible, textBox.IsEnabled)}");
                    break;
                case RibbonLabel label:
                    Console.WriteLine(label.Name == null ? $"{indent}(empty)" : $"{indent}Label \"{label.Text}\"");
                    break;
                case RibbonButton button:
                    var revitItem = revitPanel?.GetItems().FirstOrDefault(n => n.Name == button.Name);
                    if (revitItem is PulldownButton pulldownButton)
                    {
                        Console.WriteLine($"{indent}Pulldown \"{button.Text}\" ({button.Name}){State(button.IsVisible, button.IsEnabled)}");
                        foreach (var pushButton in pulldownButton.GetItems())
                            Console.WriteLine($"{indent}  Button \"{pushButton.ItemText}\" -> {pushButton.ClassName}");
                    }
                    else
                    {
                        var className = (revitItem as PushButton)?.ClassName;
                        Console.WriteLine($"{indent}Button \"{button.Text}\"{(className != null ? " -> " + className : "")}{State(button.IsVisible, button.IsEnabled)}");
                    }
                    break;
                default:
                    Console.WriteLine($"{indent}{item.GetType().Name} {item.Name}");
                    break;
            }
        }

        private static string State(bool visible, bool enabled) =>
            (visible ? "" : " [hidden]") + (enabled ? "" : " [disabled]");
    }
}
