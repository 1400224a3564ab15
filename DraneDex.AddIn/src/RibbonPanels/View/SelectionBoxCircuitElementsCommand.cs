/*
 * Revit command that sets a section box around the elements of electrical circuits. Execute opens
 * the document, devices and SytaDor controller scopes and converts all electrical data. The
 * circuits are those of the selected elements (a selected circuit counts as itself); with nothing
 * suitable selected, the user picks one element. SelectionBoxManager then builds the box around
 * the circuits' elements, as the circuits table of the main window does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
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
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.Elements;
using DraneDex.Resources.Common.Revit;
using DraneDex.ServicePrograms.Logger;
using RevitAPIVersions.Resolver;

namespace DraneDex.AddIn.RibbonPanels.View
{
    /// <summary>
    /// Предоставляет команду Revit <see cref="IExternalCommand"/>
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class SelectionBoxCircuitElementsCommand : IDefinitionExternalCommand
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
                        var electricalSystemIds = GetSelectedElectricalSystemIds(uiDocument);
                        if (!electricalSystemIds.Any())
                            return Result.Cancelled;

                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.GetAllData);

                        List<IElectricalCircuit> electricalCircuits = ElectricalData.GetElectricalCircuits(electricalSystemIds).ToList();
                        if (!electricalCircuits.Any())
                            return Result.Cancelled;

                        SelectionBoxManager.CreateSelectionBox(electricalCircuits);

                        return Result.Succeeded;
                    }
                    catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                    {
                        return Result.Cancelled;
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
        /// Ids of the circuits of the selected elements; when the selection holds none, of the one
        /// element the user picks (Esc cancels the command).
        /// </summary>
        private static List<int> GetSelectedElectricalSystemIds(UIDocument uiDocument)
        {
            Document document = uiDocument.Document;
            Selection selection = uiDocument.Selection;

            var ids = selection.GetElementIds()
                .Select(document.GetElement)
                .SelectMany(GetElectricalSystemIds)
                .Distinct()
                .ToList();

            if (ids.Any())
                return ids;

            Reference reference = selection.PickObject(ObjectType.Element, StatusPromptTexts.SelectElementOfElectricalCircuit);

            return GetElectricalSystemIds(document.GetElement(reference.ElementId)).ToList();
        }

        private static IEnumerable<int> GetElectricalSystemIds(Element element)
        {
            if (element is Autodesk.Revit.DB.Electrical.ElectricalSystem electricalSystem)
                return new[] { electricalSystem.Id.IntegerValue };

            // A panel is the base equipment of the circuits it feeds; only the circuit it is
            // supplied by counts, as for the circuit filter.
            if (element is FamilyInstance familyInstance)
                return familyInstance.GetElectricalSystems()?
                           .Where(n => n.BaseEquipment?.Id != familyInstance.Id)
                           .Select(n => n.Id.IntegerValue) ?? Enumerable.Empty<int>();

            return Enumerable.Empty<int>();
        }
    }
}
