/*
 * Builds circuits and panels for the whole model by filling in the two abstract steps of
 * ElectricalDataBuilder. Circuit creation is passed straight to ElectricalDataHelper. Panel
 * creation runs inside one Revit transaction and handles each system type in turn.
 */
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Model.Elements;
using DraneDex.Views.ProgressBar;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;

namespace DraneDex.RevitManager.DataConverters.Electrical.Builders
{
    public class AllElectricalDataBuilder : ElectricalDataBuilder
    {
        public AllElectricalDataBuilder( ElectricalInitialData initialData ) : base( initialData )
        {
        }

        public override void CreateElectricalCircuits() => ElectricalDataHelper.CreateAllElectricalCircuits( InitialData );

        protected override void CreateAndStructurePanels()
        {
            var executeTimeLogger = new ExecuteTimeLogger(true);
            DocumentController.ExecuteTransaction( () => {
                foreach( var systemTypeBaseEquipment in InitialData.SystemTypeBaseEquipments.Keys ) {
                    // Each group's base equipments are sorted by Name with
                    // StringWithNumbersComparer(true) first, so the create and order steps below
                    // see them in that order.
                    var baseEquipments = InitialData.SystemTypeBaseEquipments[systemTypeBaseEquipment].OrderBy( i => i.Name, new StringWithNumbersComparer( true ) ).ToList();
                    ElectricalDataHelper.CreateElectricalPanels( systemTypeBaseEquipment, baseEquipments );
                    ElectricalDataHelper.OrderElectricalPanels( systemTypeBaseEquipment, baseEquipments );
                    // SetPhases takes no system type, so it runs again on every pass of the loop,
                    // once per key.
                    ElectricalDataHelper.SetPhases();
                }
            }, TransactionNames.SetDefaultValues );
            // The elapsed time is written only after the whole transaction has returned.
            executeTimeLogger.RestartAndWriteLog( "\t\t\t CreateAndStructurePanels" );
        }
    }
}
