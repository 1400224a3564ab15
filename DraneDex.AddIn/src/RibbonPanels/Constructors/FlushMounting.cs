/*
 * Opens a SytaDor controller, built from the class name alone, and then a document controller for
 * the active document. It returns Succeeded inside them with no step in between, and the two are
 * disposed in reverse.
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

namespace DraneDex.AddIn.RibbonPanels.Constructors
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for this command.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class FlushMounting : IDefinitionExternalCommand
    {
        /// <summary>
        /// Описание класса 
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns Failed only when the document lookup or a scope's creation or disposal throws;
        /// otherwise it returns Succeeded.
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
                // Logged through Logger, since this catch also covers the document lookup before
                // the SytaDor controller exists.
                Logger.Error(ex);
                return Result.Failed;
            }
        }
    }
}
