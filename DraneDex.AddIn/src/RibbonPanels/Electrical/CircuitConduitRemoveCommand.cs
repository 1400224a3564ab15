/*
 * Opens the SytaDor controller, built from the class name alone, and then the document controller
 * for the active document. It returns Succeeded inside them with no other step in between.
 * Disposal runs in reverse, document controller first.
 */
using DraneDex.Controllers;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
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

namespace DraneDex.AddIn.RibbonPanels.Electrical
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for this command, so nothing here is wrapped in
    /// one automatically.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class CircuitConduitRemoveCommand : IDefinitionExternalCommand
    {
        /// <summary>
        /// Описание класса 
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The result is Failed only when the document lookup or a scope's creation or disposal
        /// throws; otherwise it is Succeeded.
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
                // Logs through Logger, since this catch also covers the document lookup before the
                // SytaDor controller exists.
                Logger.Error(ex);
                return Result.Failed;
            }
        }
    }
}
