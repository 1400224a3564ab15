/*
 * Builds electrical data for trace networks. After all service types are loaded, it converts load
 * classifications, circuits and panels under a parameter lock, then builds the trace networks.
 * Each panel is processed once per system type using its lowest-Id electrical connector, and its
 * child circuits for that system type are attached to it.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Controllers.Cabinets;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Revit;
using DraneDex.Model.Elements;
using DraneDex.RevitData;

namespace DraneDex.RevitManager.DataConverters.Electrical.Builders
{
    public class TraceNetworkDataBuilder : ElectricalDataBuilder
    {

        public TraceNetworkDataBuilder(ElectricalInitialData initialData) : base(initialData)
        {
        }


        /// <summary>
        /// Panels and circuits are created while SetParametersLock is held (elements then take only
        /// their service type); the trace networks are built after it is released, from the data
        /// created inside it.
        /// </summary>
        public override void ConvertData()
        {
            var logger = new ExecuteTimeLogger(true);

            SytaDorController.CableRoutingController.AllServiceTypes();

            using (new SetParametersLock(restoreLock: false))
            {
                ConvertLoadClassification();


                CreateElectricalCircuits();
                CreateAndStructurePanels();
            }

            CreateTraceNetworks();


            logger.StopAndWriteLog("\t\t ConvertData");
        }


        public override void CreateElectricalCircuits()
        {
            ElectricalDataHelper.CreateAllElectricalCircuitsTraceNetwork(InitialData);
        }

        protected override void CreateAndStructurePanels()
        {
            var logger = new ExecuteTimeLogger(true);

            foreach (var systemType in InitialData.SystemTypeBaseEquipments.Keys)
            {
                var panels = InitialData.SystemTypeBaseEquipments[systemType].ToList();

                foreach (var panel in panels)
                    CreatePanelElectricalDataForTraceNetwork(panel, systemType);
            }


            // Logs the time spent creating data for all panels and restarts the timer.
            logger.RestartAndWriteLog("\t\t CreateElectricalDataForTraceNetwork");
        }


        private static void CreatePanelElectricalDataForTraceNetwork(Autodesk.Revit.DB.FamilyInstance baseEquipment, Autodesk.Revit.DB.Electrical.ElectricalSystemType systemType)
        {
            // The connector with the lowest Id is taken as the panel's center connector. For
            // equipment with no electrical connector this is null and is passed on unchanged.
            var panelCenterConnector = baseEquipment
                .GetConnectors(Autodesk.Revit.DB.Domain.DomainElectrical)
                .OrderBy(n => n.Id)
                .FirstOrDefault();

            Model.Interfaces.Electrical.IElectricalPanel electricalPanel = null;
            IEnumerable<Model.Interfaces.Electrical.IElectricalCircuit> panelSystemCircuits = new List<Model.Interfaces.Electrical.IElectricalCircuit>();
            
            // Panel creation and circuit lookup run inside one transaction named
            // GetElectricalCircuits. Their results are captured in outer variables so that
            // circuits are attached after the transaction ends.
            DocumentController.ExecuteTransaction(() =>
            {
                electricalPanel = ElectricalConverter.CreateElectricalPanel(panelCenterConnector);
                panelSystemCircuits = ElectricalDataHelper.GetChildElectricalCircuits(baseEquipment, systemType);
            }, "GetElectricalCircuits");

            // If the transaction body did not assign circuits, the initial empty list means
            // nothing is attached.
            foreach (var circuit in panelSystemCircuits)
                electricalPanel.AddElectricalCircuit(circuit);
        }
    }
}
