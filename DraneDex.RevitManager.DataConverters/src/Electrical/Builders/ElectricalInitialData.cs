/*
 * Collects the model's electrical systems, spare ones included, once at construction, and groups
 * the equipment at the head of each system by system type. The constructor fills all read-only
 * properties and throws when a source returns null. It also records whether any power-circuit
 * system with base equipment was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.Model.Elements;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.RevitManager.DataConverters.Electrical.Builders
{
    public class ElectricalInitialData
    {
        public ElectricalInitialData (ElectricalConverterMode electricalConverterMode)
        {
            var executeTimeLogger = new ExecuteTimeLogger (true);
            ElectricalConverterMode = electricalConverterMode;
            ElectricalSystems = DocumentElementCollector.GetElectricalSystems (includeSpare: true)
                                ?? throw new NullReferenceException (nameof (ElectricalSystems));

            SystemTypeBaseEquipments = GetSystemTypeBaseEquipments (ElectricalSystems)
                                       ?? throw new NullReferenceException (nameof (SystemTypeBaseEquipments));

            // This is true only when some power-circuit system has base equipment, because systems
            // without one are never grouped.
            IsExistsPowerCircuits = SystemTypeBaseEquipments.ContainsKey (ElectricalSystemType.PowerCircuit);
            executeTimeLogger.StopAndWriteLog ("\t\t ElectricalInitialData");
        }

        public ElectricalConverterMode ElectricalConverterMode { get; }
        public IList<ElectricalSystem> ElectricalSystems { get; }
        public IDictionary<ElectricalSystemType, IList<FamilyInstance>> SystemTypeBaseEquipments { get; }
        public bool IsExistsPowerCircuits { get; }

        /// <summary>
        /// Ids are gathered per type first and then resolved to instances in one pass. An element
        /// that is not a FamilyInstance makes the cast throw; the error is logged and an empty
        /// dictionary is returned, so every type is lost, not just that one.
        /// </summary>
        internal static IDictionary<ElectricalSystemType, IList<FamilyInstance>> GetSystemTypeBaseEquipments (IEnumerable<ElectricalSystem> electricalSystems)
        {
            try
            {
                var _systemType_idsBaseEquipments = new Dictionary<ElectricalSystemType, IList<ElementId>> ();
                foreach (ElectricalSystem _electricalSystem in electricalSystems)
                    AddSystemTypeBaseEquipments (_systemType_idsBaseEquipments, _electricalSystem);

                return _systemType_idsBaseEquipments
                    .ToDictionary (n => n.Key, n => n.Value.Select (id => (FamilyInstance) DocumentController.Document.GetElement (id)).ToList () as IList<FamilyInstance>);
            }
            catch (Exception _ex)
            {
                Logger.Error (_ex);
                return new Dictionary<ElectricalSystemType, IList<FamilyInstance>> ();
            }
        }

        /// <summary>
        /// Errors are caught per system, so one bad system drops only itself. A system with no base
        /// equipment adds nothing.
        /// </summary>
        private static void AddSystemTypeBaseEquipments (IDictionary<ElectricalSystemType, IList<ElementId>> systemType_idsBaseEquipments, ElectricalSystem electricalSystem)
        {
            try
            {
                FamilyInstance _baseEquipment = electricalSystem.BaseEquipment;
                if (_baseEquipment == null)
                    return;

                ElectricalSystemType _electricalSystemType = electricalSystem.SystemType;
                systemType_idsBaseEquipments.AddToListValueUnique (_electricalSystemType, _baseEquipment.Id);
            }
            catch (Exception _ex)
            {
                Logger.Error (_ex);
            }
        }
    }
}
