/*
 * Opens a SytaDor controller and then a document controller for the active document, and returns
 * Succeeded from inside them with no other work. The SytaDor controller comes first here, the
 * reverse of the classification and cable commands, so it is disposed last. It is built from the
 * class name alone, without a ControllersFactory.
 */
using DraneDex.Controllers;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Model.Elements;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.Failures;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.LoadClassifications;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Reflection;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;

namespace DraneDex.AddIn.RibbonPanels.Electrical
{
    [Transaction(TransactionMode.Manual)]
    internal class CircuitConduitAddCommand : IDefinitionExternalCommand
    {
        /// <summary>
        /// Описание класса 
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns Failed only if getting the document or creating or disposing a scope throws;
        /// otherwise it returns Succeeded.
        /// </summary>
        public Result Execute(ExternalCommandData commandData,
                              ref string message, ElementSet elements)
        {
            try
            {
                // The document is fetched before any scope exists, so a failure here goes straight
                // to the outer catch.
                var doc = AddIn.Heplers.DocumentHelper.GetDocument(commandData);

                using (SytaDorController.Create(GetType().Name))
                using (DocumentController.Create(doc))
                {
                    try
                    {
                        return Result.Succeeded;
                    }
                    catch (Exception ex)
                    {
                        SytaDorController.WriteExternalCommandException(ex);
                        return Result.Failed;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the document lookup or the scopes land here and are logged through
                // Logger.
                Logger.Error(ex);
                return Result.Failed;
            }
        }
    }
}
