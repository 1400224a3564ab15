/*
 * Opens a SytaDor controller and a document controller for the active document, reads whether the
 * document is a family document, and returns Succeeded either way. The SytaDor controller, built
 * from the class name alone, is created first and disposed last.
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

namespace DraneDex.AddIn.RibbonPanels.Parameters
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for this command.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class SharedParametersCommand : IDefinitionExternalCommand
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
                        if (doc.IsFamilyDocument)
                        {
                            return Result.Succeeded;       
                        }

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
                // Logged through Logger, as this catch also covers the document lookup before any
                // controller exists.
                Logger.Error(ex);
                return Result.Failed;
            }
        }
    }
}
