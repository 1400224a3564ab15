/*
 * Prepares cable-length calculation data when the CableRouting check on the document passes, and
 * shows no window afterwards. The document and SytaDor controllers are opened first and wrap both
 * the check and the conversion.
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
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using System;
using System.Reflection;

namespace DraneDex.AddIn.RibbonPanels.Electrical
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for this command. Model changes must come from
    /// transactions the called code starts.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class CableRoutingCommand : IDefinitionExternalCommand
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

                using (DocumentController.Create(doc))
                using (SytaDorController.Create(new ControllersFactory(), null, GetType().Name))
                {
                    try
                    {
                        // Unlike the shared-parameter check in the manager commands, this one runs
                        // inside the scopes. A false result returns Cancelled with no message, and
                        // the scopes are disposed on the way out.
                        if (!CableRouting.Check(doc))
                        {
                            return Result.Cancelled;
                        }

                        // This conversion is the whole of the work: Succeeded follows as soon as
                        // it returns.
                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.GetCableLengthCalculateData);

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
                // Covers the document lookup and failures in creating or disposing the scopes,
                // which the inner catch cannot see.
                Logger.Error(ex);
                return Result.Failed;
            }
        }
    }
}
