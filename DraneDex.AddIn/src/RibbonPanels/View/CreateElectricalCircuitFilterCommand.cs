/*
 * Revit command that creates a view filter for each electrical circuit the user points at. It
 * first uses the current selection, taking only the first selected family instance that belongs to
 * an electrical system. It then keeps prompting for single picks until the user cancels. For each
 * element, CreateFilterOfElement builds a minimal circuit-and-panel model from the Revit
 * electrical system and passes it to FilterManager to create the filter.
 */
using System;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.ServicePrograms.Logger;
using System.Linq;
using Autodesk.Revit.Attributes;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Geometry;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.Elements.Filters;
using DraneDex.Resources.Common.Revit;
using RevitAPIVersions.Resolver;

namespace DraneDex.AddIn.RibbonPanels.View
{
    /// <summary>
    /// Предоставляет команду Revit <see cref="IExternalCommand"/>
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class CreateElectricalCircuitFilterCommand : IDefinitionExternalCommand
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
                using (SytaDorController.Create(new ControllersFactory(), (IDevicesController)null, GetType().Name))
                    try
                    {
                        CreateElectricalCircuitFilter(uiDocument);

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
        /// Создаёт фильтр для отдельной сети
        /// </summary>
        /// <param name="uiDocument">Документ</param>
        private static void CreateElectricalCircuitFilter(UIDocument uiDocument)
        {
            Document document = uiDocument.Document;
            Selection selection = uiDocument.Selection;
            
            // Only one pre-selected element is used even if several qualify; FirstOrDefault yields
            // null when none does, and CreateFilterOfElement returns early on null.
            Element element = selection.GetElementIds()
                .Select(document.GetElement)
                .FirstOrDefault(n => (n as FamilyInstance)?.GetElectricalSystems()?.Any() == true);
            
            CreateFilterOfElement(element);

            try
            {
                // Loops until PickObject throws. Pressing Esc raises Revit's
                // OperationCanceledException, which is swallowed as the normal way out. Any other
                // exception is logged and also ends the loop without failing the command.
                while (true)
                {
                    Reference reference =
                        selection.PickObject(ObjectType.Element,
                            StatusPromptTexts.SelectElementOfElectricalCircuit);
                    
                    Element refElement = document.GetElement(reference.ElementId);
                    
                    CreateFilterOfElement(refElement);
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger.Error($"{ex}");
            }
        }

        /// <summary>
        /// Создаёт фильтр для элемента
        /// </summary>
        /// <param name="element">Элемент</param>
        private static void CreateFilterOfElement(Element element)
        {
            // Null elements, non-family elements and instances without electrical systems are
            // skipped silently.
            if (!(element is FamilyInstance familyInstance) || familyInstance.GetElectricalSystems()?.Any() != true)
                return;

            // Skips systems whose base equipment is this instance itself. Example: panel P is fed
            // from switchboard S and feeds circuits C1 and C2. C1 and C2 have P as base equipment
            // and are skipped, which leaves the supply circuit from S. If every system of the
            // instance has it as base equipment, no filter is made.
            ElectricalSystem electricalSystem =
                familyInstance.GetElectricalSystems().FirstOrDefault(n => n.BaseEquipment?.Id != familyInstance.Id);

            if (electricalSystem == null)
                return;
            
            // The circuit model carries only the Revit system id; its system type is left
            // undefined.
            IElectricalCircuit electricalCircuit = ElectricalElementCreator.CreateElectricalCircuit(SytaDorElectricalSystemType.UndefinedSystemType, electricalSystem.Id.IntegerValue);
                
            var point = new DraneDex.Model.Elements.Geometry.Point(0, 0, 0);
                    
            // The panel model gets the base equipment's id and name, or -1 and null when the
            // system has no base equipment. It also gets an origin point and an undefined category
            // and system type.
            IElectricalPanel electricalPanel = ElectricalElementCreator.CreateElectricalPanel(
                electricalSystem.BaseEquipment?.Id.IntegerValue ?? -1,
                electricalSystem.BaseEquipment?.Name, 
                point, 
                SytaDorBuiltInCategory.UndefinedCategory,
                SytaDorElectricalSystemType.UndefinedSystemType);

            electricalCircuit.Connect(electricalPanel);
            
            new FilterManager().CreateElectricalCircuitFilter(electricalCircuit);
        }
    }
}
