/*
 * Static entry point that turns the document's electrical data into the application model. Most
 * methods simply pass their arguments on to a dedicated converter (circuits, elements, panels,
 * demand factors, load classes). ConvertElectricalData builds the initial data from the chosen
 * mode and then picks a data builder for that mode, all inside one grouped transaction.
 * CheckElectricalData is the guard that runs a full conversion with calculation only when no
 * panels have been filled yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Controllers;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Model.Elements;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical.Builders;
using DraneDex.Resources.Common.Revit;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.RevitManager.DataConverters.Electrical
{
    /// <summary>
    /// Конвертирует данные Revit'а в данные приложения.
    /// </summary>
    public class ElectricalConverter
    {
        /// <summary>
        /// Метод для создания экземпляров типа <see cref="IDemandFactor"/>.
        /// </summary>
        /// <returns>Возвращает список типа <see cref="IDemandFactor"/>.</returns>
        public static IList<IDemandFactor> CreateDemandFactors()
        {
            // Returns a new list built from the document on every call; nothing is cached here.
            return DemandFactorConverter.Convert();
        }

        /// <summary>
        /// Заполняет входные данные.
        /// </summary>
        /// <param name="electricalConverterMode">Режим получения данных: все данные, трассировать и рассчитать данные, трассировать данные.</param>
        public static void ConvertElectricalData(ElectricalConverterMode electricalConverterMode)
        {
            // The whole conversion, including any model writes made by the builders, runs inside a
            // single transaction group named SetDefaultValues.
            DocumentController.ExecuteTransactionGroup(() =>
                {
                    // The timer starts before the initial data is built, so the time logged at the
                    // end covers both that step and the builder's work.
                    ExecuteTimeLogger logger = new ExecuteTimeLogger(true);

                    // The initial data is created from the mode before the switch runs, even for
                    // LoadClassifications, which never uses it.
                    ElectricalInitialData initialData = new ElectricalInitialData(electricalConverterMode);

                    switch (electricalConverterMode)
                    {
                        // GetAllData and GetAllDataAndCalculate use the same builder. Any
                        // difference between them can only come from initialData, which was built
                        // with the mode.
                        case ElectricalConverterMode.GetAllData:
                        case ElectricalConverterMode.GetAllDataAndCalculate:
                            AllElectricalDataBuilder builder = new AllElectricalDataBuilder(initialData);
                            builder.ConvertData();
                            break;
                        case ElectricalConverterMode.GetCableLengthCalculateData:
                            // The cable-length mode depends on the model's state. If power
                            // circuits already exist, it does a full rebuild with
                            // AllElectricalDataBuilder; otherwise it only traces the network.
                            if (initialData.IsExistsPowerCircuits)
                            {
                                AllElectricalDataBuilder recalculateBuilder = new AllElectricalDataBuilder(initialData);
                                recalculateBuilder.ConvertData();
                            }
                            else
                            {
                                TraceNetworkDataBuilder traceNetworkBuilder = new TraceNetworkDataBuilder(initialData);
                                traceNetworkBuilder.ConvertData();
                            }

                            break;
                        case ElectricalConverterMode.GetOneBranchDataAndCalculate:
                            // Uses its own builder for a single branch, fed with the same initial
                            // data.
                            OneBranchElectricalDataBuilder oneBranchElectricalDataBuilder = new OneBranchElectricalDataBuilder(initialData);
                            oneBranchElectricalDataBuilder.ConvertData();
                            break;
                        case ElectricalConverterMode.GetTraceData:
                            TraceNetworkDataBuilder traceBuilder = new TraceNetworkDataBuilder(initialData);
                            traceBuilder.ConvertData();
                            break;
                        case ElectricalConverterMode.LoadClassifications:
                            // Load classes are converted through a static call that takes no
                            // initial data.
                            ElectricalDataBuilder.ConvertLoadClassification();
                            break;
                        default:
                            // An unknown mode throws inside the transaction-group action. The
                            // timing log below is then never written.
                            throw new ArgumentOutOfRangeException(nameof(electricalConverterMode), electricalConverterMode, null);
                    }

                    // Reached only when a builder finishes without throwing.
                    logger.StopAndWriteLog("\t ConvertElectricalData");
                },
                TransactionNames.SetDefaultValues);
        }

        /// <summary>
        /// Создает новый <see cref="IElectricalCircuit"/> и заполняет его начальные данные.
        /// </summary>
        /// <param name="electricalSystem">Экземпляр типа <see cref="ElectricalSystem"/> для создания экземпляра типа <see cref="IElectricalCircuit"/>.</param>
        /// <param name="phasesNumber">Количество фаз потребителя. Используется для потребителей с переключаемыми фазами.</param>
        /// <returns>Новый экземпляр типа <see cref="IElectricalCircuit"/>.</returns>
        public static IElectricalCircuit CreateElectricalCircuit(ElectricalSystem electricalSystem, PhasesNumber phasesNumber = PhasesNumber.Undefined)
        {
            // Leaving phasesNumber as NotConfigured means the consumer's phase count is not
            // overridden. Callers pass a value only for consumers whose phases can be switched.
            return ElectricalCircuitConverter.Convert(electricalSystem, phasesNumber);
        }

        /// <summary>
        /// Создает новые экземпляры типа <see cref="IElectricalCircuit"/> и заполняет начальные данные.
        /// </summary>
        /// <param name="initialData">Экземпляр типа <see cref="ElectricalInitialData"/>. Используется для сравнения схем.</param>
        public static void CreateElectricalCircuits(ElectricalInitialData initialData)
        {
            // The false flag selects the ordinary circuit conversion; the trace-network variant
            // below passes true to the same converter.
            ElectricalCircuitConverter.Convert(initialData, false);
        }

        /// <summary>
        /// Создает новые экземпляры типа <see cref="IElectricalCircuit"/> и заполняет начальные данные.
        /// </summary>
        /// <param name="initialData">Экземпляр типа <see cref="ElectricalInitialData"/>. Используется для сравнения схем.</param>
        public static void CreateElectricalCircuitsTraceNetwork(ElectricalInitialData initialData)
        {
            // Same conversion as CreateElectricalCircuits, but with the flag set to true, which
            // selects trace-network handling.
            ElectricalCircuitConverter.Convert(initialData, true);
        }

        /// <summary>
        /// Создает новые экземпляры типа <see cref="IElectricalCircuit"/> и заполняет начальные данные выбранного экземпляра класса <see cref="FamilyInstance"/>.
        /// </summary>
        /// <param name="selectedFamilyInstance">Экземпляр типа <see cref="FamilyInstance"/>.</param>
        public static void CreateElectricalCircuits(FamilyInstance selectedFamilyInstance)
        {
            // Limits circuit creation to the single family instance the caller selected, rather
            // than the whole model.
            ElectricalCircuitConverter.Convert(selectedFamilyInstance);
        }

        /// <summary>
        /// Создает новый экземпляр типа <see cref="IElectricalElement"/> и заполняет его входные данные.
        /// </summary>
        /// <param name="connector">Экземпляр типа <see cref="Connector"/> для создания экземпляра типа <see cref="IElectricalElement"/>.</param>
        /// <returns>Новый экземпляр типа <see cref="IElectricalElement"/>.</returns>
        public static IElectricalElement CreateElectricalElement(Connector connector)
        {
            // Builds the element from one connector; its parameters are filled in separately
            // through SetElectricalElementParameter.
            return ElectricalElementConverter.Create(connector);
        }

        /// <summary>
        /// Заполняет входные данные экземпляра типа <see cref="IElectricalElement"/>.
        /// </summary>
        /// <param name="familyInstance">Экземпляр типа <see cref="FamilyInstance"/>. Используется для заполнения параметров экземпляра типа <see cref="IElectricalElement"/>.</param>
        /// <param name="electricalElement">Экземпляр типа <see cref="IElectricalElement"/>.</param>
        public static void SetElectricalElementParameter(FamilyInstance familyInstance, IElectricalElement electricalElement)
        {
            // Writes values taken from familyInstance into an electricalElement the caller already
            // owns, so the caller must create the element first.
            ElectricalElementConverter.SetParameters(familyInstance, electricalElement);
        }

        /// <summary>
        /// Создает новый экземпляр типа <see cref="IElectricalPanel"/> и заполняет его входные данные.
        /// </summary>
        /// <param name="connector">Экземпляр типа <see cref="Connector"/> для создания экземпляра типа <see cref="IElectricalPanel"/>.</param>
        /// <returns>Новый экземпляр типа <see cref="IElectricalPanel"/>.</returns>
        public static IElectricalPanel CreateElectricalPanel(Connector connector)
        {
            // Builds a panel from its connector; any existing panel list is not touched here.
            return ElectricalPanelConverter.Create(connector);
        }

        /// <summary>
        /// Создает экземпляры типа <see cref="ILoadClassification"/> и заполняет их входные данные.
        /// </summary>
        /// <returns>Коллекцию экземпляров типа <see cref="ILoadClassification"/>.</returns>
        public static IList<ILoadClassification> CreateLoadClassifications()
        {
            // Returns a fresh collection built by LoadClassificationConverter on every call.
            return LoadClassificationConverter.Convert();
        }

        /// <summary>
        /// Заполняет входные данные, если они еще не заполнены.
        /// </summary>
        public static void CheckElectricalData()
        {
            // Заполнена ли панель распределения. Если первая панель заполнена, то предполагаем, что все заполнены.
            bool isFilledElectricalData = ElectricalData.ElectricalPanels.Any();
            // Returning early keeps data that is already in the model from being rebuilt or
            // overwritten on repeated calls.
            if (isFilledElectricalData)
            {
                return;
            }

            // The devices controller is created only when none exists, and an existing one is
            // reused. This happens before the conversion below runs.
            if (SytaDorController.DevicesController == null) SytaDorController.DevicesController = new DevicesController();

            // When nothing is filled yet, the fullest mode runs, reading all data and calculating
            // it.
            ConvertElectricalData(ElectricalConverterMode.GetAllDataAndCalculate);
        }
    }
}
