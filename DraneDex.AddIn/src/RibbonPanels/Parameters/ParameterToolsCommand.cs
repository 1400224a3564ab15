/*
 * Opens a SytaDor controller from the class name and then a document controller for the active
 * document, and returns Succeeded from inside them without any other step. As in the other
 * commands that take only a class name, no ControllersFactory or devices controller is passed. The
 * document controller, opened last, is disposed first.
 */
using DraneDex.Controllers;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Reflection;
using DraneDex.Model.Elements;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.Elements;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.UI;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.UI.MainWindow;
using DraneDex.Views.ProgressBar;

namespace DraneDex.AddIn.RibbonPanels.Parameters
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for this command.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class ParameterToolsCommand : IDefinitionExternalCommand
    {
        /// <summary>
        /// Описание класса 
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Failed comes back only when the document lookup or a scope's creation or disposal
        /// throws.
        /// </summary>
        public Result Execute(ExternalCommandData commandData,
                              ref string message, ElementSet elements)
        {
            try
            {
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
                // This catch logs through Logger because it also covers the document lookup,
                // before the SytaDor controller is created.
                Logger.Error(ex);
                return Result.Failed;
            }
        }
    }
}
