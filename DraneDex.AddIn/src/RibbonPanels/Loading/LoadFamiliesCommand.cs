/*
 * Shows the family-loading window modally for the active document and returns Succeeded once the
 * window closes. The window runs inside a SytaDor controller built from the class name alone and a
 * document controller opened after it.
 */
using DraneDex.Controllers;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Views.LoadFamilies;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Reflection;

namespace DraneDex.AddIn.RibbonPanels.Loading
{
    /// <summary>
    /// Класс кнопки "Загрузить семейства"
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class LoadFamiliesCommand : IDefinitionExternalCommand
    {
        /// <summary>
        /// Описание кнопки
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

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
                        // ShowDialog blocks, so both controllers stay alive the whole time the
                        // window is open and are disposed in reverse afterwards.
                        new LoadFamiliesWindow().ShowDialog( );
                        return Result.Succeeded;
                    }
                    catch (Exception ex)
                    {
                        // Errors raised by the window are written through SytaDorController while it
                        // still exists.
                        SytaDorController.WriteExternalCommandException(ex);
                        return Result.Failed;
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers the document lookup and the scopes' creation and disposal, and logs
                // through Logger.
                Logger.Error(ex);
                return Result.Failed;
            }
        }
    }
}
