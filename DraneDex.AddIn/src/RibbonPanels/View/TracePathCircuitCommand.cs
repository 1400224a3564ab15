/*
 * Revit command that shows cable routing paths for the circuits of chosen electrical elements.
 * Execute opens the document, devices and SytaDor controller scopes and converts electrical data in
 * trace mode. TracePathDevice then shows paths for any pre-selected elements and keeps asking for
 * more picks, one transaction per pick, until cancelled. ShowPath turns model electrical elements
 * into their distinct circuits and panels. It links elements per panel through
 * TraceNetworkController, then draws each circuit through TracePathVisibilityController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DraneDex.Controllers;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.CableRouting;
using DraneDex.RevitManagers.CableRouting.TraceElements;
using DraneDex.RevitManagers.Controllers;
using DraneDex.Resources.Common.Revit;
using DraneDex.ServicePrograms.Logger;
using RevitAPIVersions.Resolver;
using OperationCanceledException = System.OperationCanceledException;

namespace DraneDex.AddIn.RibbonPanels.View
{
    /// <summary>
    /// Предоставляет команду Revit <see cref="IExternalCommand"/>
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class TracePathCircuitCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                UIDocument uiDocument = commandData.Application.ActiveUIDocument;
                Document document = uiDocument.Document;

                using (DocumentController.Create(document))
                using (IDevicesController devicesController = new DevicesController())
                using (SytaDorController.Create(new ControllersFactory(), devicesController, GetType().Name))
                    try
                    {
                        // Runs before TracePathDevice, which searches
                        // ElectricalData.ElectricalCircuits for the chosen elements.
                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.GetTraceData);
                        TracePathDevice(uiDocument);

                        return Result.Succeeded;
                    }
                    catch (Exception ex)
                    {
                        SytaDorController.WriteExternalCommandException(ex);
                        return Result.Failed;
                    }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Result.Failed;
            }
        }

        /// <summary>
        /// Создаёт путь для элемента для прокладки кабеля
        /// </summary>
        /// <param name="uiDocument">Документ</param>
        private static void TracePathDevice(UIDocument uiDocument)
        {
            Document document = uiDocument.Document;
            Selection selection = uiDocument.Selection;

            // Keeps the integer ids of pre-selected family instances that belong to an electrical
            // system; other selected elements are dropped.
            var idsSelectedElements = selection.GetElementIds()
                .Select(document.GetElement)
                .Where(n => (n as FamilyInstance)?.GetElectricalSystems()?.Any() == true)
                .Select(n => n.Id.IntegerValue)
                .ToList();

            if (idsSelectedElements.Any())
            {
                // Matches Revit ids against each model element's Id across all circuits. An
                // element listed in several circuits can yield several entries, and ShowPath
                // removes duplicate circuits.
                var electricalElementsBySelectedElement = ElectricalData.ElectricalCircuits
                    .SelectMany(n => n.ElectricalElements)
                    .Where(n => idsSelectedElements.Contains(n.Id))
                    .ToList();

                ShowPath(electricalElementsBySelectedElement);
            }

            try
            {
                // One transaction object is reused. Each pass starts it, then commits after
                // drawing, or rolls it back when the pick is not an electrical family instance, so
                // every pick is a separate change. The pre-selection above is drawn before this
                // transaction exists.
                using (var transaction = new Transaction(document, TransactionNames.CableRouting))
                    while (true)
                    {
                        Reference reference =
                            selection.PickObject(ObjectType.Element,
                                StatusPromptTexts.SelectElementOfElectricalCircuit);

                        // The transaction is started only after the pick has returned.
                        transaction.Start();

                        Element refElement = document.GetElement(reference.ElementId);

                        if (!(refElement is FamilyInstance familyInstance) ||
                            familyInstance.GetElectricalSystems()?.Any() != true)
                        {
                            transaction.RollBack();
                            continue;
                        }

                        // Replaces the earlier list so only the picked element is matched, not the
                        // pre-selection again.
                        idsSelectedElements = new List<int> { familyInstance.Id.IntegerValue };

                        var electricalElementsBySelectedElement = ElectricalData.ElectricalCircuits
                            .SelectMany(n => n.ElectricalElements)
                            .Where(n => idsSelectedElements.Contains(n.Id))
                            .ToList();

                        ShowPath(electricalElementsBySelectedElement);
                        
                        transaction.Commit();
                    }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Cancellations of either type above end the loop silently. Any other exception is
                // logged here and passed on, so Execute returns Failed.
                Logger.Error($"{ex}");
                throw;
            }
        }

        /// <summary>
        /// Показывает линии прокладки кабеля
        /// </summary>
        /// <param name="electricalElements">Коллекция электрических элементов</param>
        private static void ShowPath(IEnumerable<IElectricalElement> electricalElements)
        {
            // Example: two elements on circuit C1 of panel P plus one on C2 of P give circuits
            // [C1, C2] and panels [P]. P's links are set once and two paths are drawn.
            List<IElectricalCircuit> circuits = electricalElements.Select(n => n.ElectricalCircuit).Distinct()
                .ToList();
            List<IElectricalPanel> panels = circuits.Select(n => n.ElectricalPanel).Distinct().ToList();
            var traceNetworkController = new TraceNetworkController();
            var visibilityController = new TracePathVisibilityController();

            // Links are set for every panel before any circuit path is shown.
            panels.ForEach(traceNetworkController.SetLinksElements);
            circuits.ForEach(visibilityController.ShowPath);
        }
    }
}
