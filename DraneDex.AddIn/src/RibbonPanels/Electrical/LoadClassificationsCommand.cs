/*
 * Converts the model's electrical data in LoadClassifications mode and then shows the
 * classification window modally. Document and SytaDor controllers wrap both steps; they are created
 * in that order and disposed in reverse. No shared-parameter check, family load, devices
 * controller or view-model controller is involved.
 */
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.LoadClassifications;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.RevitManagers.Failures;
using System;
using System.Reflection;
using Autodesk.Revit.DB.Electrical;
using DraneDex.RevitManagers.Electrical;
using DraneDex.RevitManagers.ElementHosting;
using DraneDex.UI.MainWindow;

namespace DraneDex.AddIn.RibbonPanels.Electrical
{
    [Transaction(TransactionMode.Manual)]
    internal class LoadClassificationsCommand : IDefinitionExternalCommand
    {
        /// <summary>
        /// Описание класса 
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData,
                              ref string message, ElementSet elements)
        {
            try
            {
                var doc = AddIn.Heplers.DocumentHelper.GetDocument(commandData);

                // The factory is passed, but no devices controller is given; only the class name
                // is supplied, as the command name.
                using (DocumentController.Create(doc))
                using (SytaDorController.Create(new ControllersFactory(), null, GetType().Name))
                {
                    try
                    {
                        // Runs before the window opens. If it throws, the window is never shown
                        // and the command returns Failed.
                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.LoadClassifications);

                        // ShowDialog blocks, so the scopes stay open until the window closes.
                        new LoadClassificationsWindow().ShowDialog( );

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
                // Reached when the document lookup or the creation or disposal of the scopes
                // throws. It logs through Logger rather than SytaDorController.
                Logger.Error(ex);
                return Result.Failed;
            }
        }
    }
}
