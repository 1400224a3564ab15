/*
 * Runs the electrical conversion as a fixed sequence of steps driven by ConvertData. Subclasses
 * supply circuit creation and panel creation. The shared static steps handle load classification,
 * calculation and trace networks. The steps share state through InitialData, the static
 * ElectricalData collections and SytaDorController. ElectricalConverterMode decides how far
 * calculation goes and whether trace networks are built.
 */
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Model.Elements;
using DraneDex.Views.ProgressBar;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.ServicePrograms.Logger;
using Autodesk.Revit.DB;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Electrical.Helpers;
using DraneDex.Controllers.Locker;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitData;

namespace DraneDex.RevitManager.DataConverters.Electrical.Builders
{
    /// <summary>
    /// Subclasses fill in CreateElectricalCircuits and CreateAndStructurePanels; ConvertData fixes
    /// the order in which they run.
    /// </summary>
    public abstract class ElectricalDataBuilder
    {
        protected ElectricalDataBuilder(ElectricalInitialData electricalInitialData)
        {
            InitialData = electricalInitialData;
        }

        /// <summary>
        /// Holds the mode, the power-circuit flag and the per-system-type equipment that every step
        /// reads.
        /// </summary>
        protected readonly ElectricalInitialData InitialData;

        /// <summary>
        /// Demand factors and load classifications are loaded first, then circuits, then panels,
        /// and only then are classifications given to circuits. This order matters because
        /// SetLoadClassifications reads circuits and classifications made by the earlier steps.
        /// Those first steps run inside a CalculateLock, with UpdateLock.Lock() called at its
        /// start.
        /// </summary>
        public virtual void ConvertData()
        {
            var executeTimeLogger = new ExecuteTimeLogger(true);
            SytaDorController.UpdateController.ClearModifyParameters();

            SytaDorController.CableRoutingController.AllServiceTypes();

            ProgressBarController.ShowProgressBar2(8, ProgressBarDescriptions.LoadClassificationConversion, true);
            using (new CalculateLock(false)) {
                UpdateLock.Lock();

                // When the model has no power circuits, no demand factors or load classifications
                // are created at all.
                if (InitialData.IsExistsPowerCircuits) ConvertLoadClassification();

                ProgressBarController.NextStep2(ProgressBarDescriptions.CreatingElectricalCircuits);
                CreateElectricalCircuits();

                ProgressBarController.NextStep2(ProgressBarDescriptions.CreatingElectricalPanels);
                CreateAndStructurePanels();
                // This must follow panel creation, because it walks
                // ElectricalData.ElectricalCircuits as filled in by the earlier steps.
                SetLoadClassifications();
            }

            ProgressBarController.NextStep2(ProgressBarDescriptions.ElectricalCalculation);
            // In GetAllData mode no loads are calculated; every other mode goes through
            // CalculateElectricalData, which makes its own checks.
            if (InitialData.ElectricalConverterMode != ElectricalConverterMode.GetAllData) CalculateElectricalData();

            ProgressBarController.NextStep2(ProgressBarDescriptions.CreatingTraceNetworks);
            CreateTraceNetworks();

            executeTimeLogger.RestartAndWriteLog($"\t\t {nameof(ConvertData)}, {nameof(ElectricalConverterMode)} = {InitialData.ElectricalConverterMode}");
            ProgressBarController.Finish2();
            ProgressBarController.HideProgressBar2();
        }

        /// <summary>
        /// Static, so it can run without a builder. It appends to ElectricalData.DemandFactors and
        /// LoadClassifications and does not clear them first, so each call adds another set. A
        /// nested three-step progress bar tracks the work.
        /// </summary>
        public static void ConvertLoadClassification()
        {
            var executeTimeLogger = new ExecuteTimeLogger(true);
            var stepExecuteTimeLogger = new ExecuteTimeLogger(true);

            ProgressBarController.ShowProgressBar3(3, ProgressBarDescriptions.CreatingDemandFactors, true);
            ElectricalData.DemandFactors.AddRange( ElectricalConverter.CreateDemandFactors() );
            stepExecuteTimeLogger.RestartAndWriteLog("\t\t\t\t CreateDemandFactors");

            ProgressBarController.NextStep3(ProgressBarDescriptions.CreatingLoadClassifications);
            ElectricalData.LoadClassifications.AddRange( ElectricalConverter.CreateLoadClassifications() );
            stepExecuteTimeLogger.RestartAndWriteLog("\t\t\t\t CreateLoadClassifications");

            ProgressBarController.NextStep3(ProgressBarDescriptions.LoadingSettings);
            // Saved classification settings are loaded only when a devices manager is present;
            // otherwise that step is only shown on the progress bar.
            if( SytaDorController.DevicesManager != null ) {
                SytaDorController.LoadClassificationSaveController.Load();
                stepExecuteTimeLogger.RestartAndWriteLog("\t\t\t\t Load");
            }

            // This last NextStep3 fills the three-step bar before it is hidden.
            ProgressBarController.NextStep3();
            ProgressBarController.HideProgressBar3();

            executeTimeLogger.StopAndWriteLog("\t\t\t ConvertLoadClassification");
        }

        /// <summary>
        /// Each power circuit whose classification was not set by hand takes the one of its
        /// elements, which selects its devices.
        /// </summary>
        public static void SetLoadClassifications()
        {
            foreach (var electricalCircuit in ElectricalData.ElectricalCircuits.Where(n => n.IsPower && !n.PowerElectrical.IsManualSetupLoadClassification))
                PowerElectricalHelper.SetLoadClassification(electricalCircuit);
        }

        /// <summary>
        /// With power circuits present, loads are always calculated. In GetCableLengthCalculateData
        /// mode it stops there. In the other modes it also calculates circuit parameters and writes
        /// locked property names back inside a Revit transaction.
        /// </summary>
        private void CalculateElectricalData()
        {
            if (!InitialData.IsExistsPowerCircuits) return;
            var executeTimeLogger = new ExecuteTimeLogger(true);
            var totalExecuteTimeLogger = new ExecuteTimeLogger(true);

            ProgressBarController.NextStep2(ProgressBarDescriptions.AllElectricalLoadsCalculation);
            SytaDorController.ElectricalCalculator.CalculateAllLoads();
            executeTimeLogger.RestartAndWriteLog("\t\t\t\t CalculateAllLoads");

            if (InitialData.ElectricalConverterMode == ElectricalConverterMode.GetCableLengthCalculateData) return;

            ProgressBarController.NextStep2(ProgressBarDescriptions.CalculationCircuitParameters);
            SytaDorController.ElectricalCalculator.CalculateAllCircuitsParameters();
            executeTimeLogger.RestartAndWriteLog("\t\t\t\t CalculateAllCircuitsParameters");

            ProgressBarController.NextStep2(ProgressBarDescriptions.UpdatingRevitParameters);
            DocumentController.ExecuteTransaction(() => {
                SytaDorController.UpdateController.UpdateLockedElementPropertyNames();
                executeTimeLogger.StopAndWriteLog("\t\t\t UpdateLockedElementPropertyNames");
            }, Resources.Common.Revit.TransactionNames.ElectricalSystems);
            totalExecuteTimeLogger.StopAndWriteLog("\t\t\t CalculateElectricalData");
        }

        /// <summary>
        /// Trace networks are built only in GetCableLengthCalculateData and GetTraceData modes; in
        /// any other mode only the timing is logged.
        /// </summary>
        protected void CreateTraceNetworks()
        {
            var executeTimeLogger = new ExecuteTimeLogger(true);

            switch( InitialData.ElectricalConverterMode ) {
                case ElectricalConverterMode.GetCableLengthCalculateData:
                case ElectricalConverterMode.GetTraceData:
                    TraceNetworkConverter.CreateTraceNetworks();
                    break;
            }

            executeTimeLogger.StopAndWriteLog("\t\t\t CreateTraceNetworks");
        }

        protected abstract void CreateAndStructurePanels();

        public abstract void CreateElectricalCircuits();
    }
}
