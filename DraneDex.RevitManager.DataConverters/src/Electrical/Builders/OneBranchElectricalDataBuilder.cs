/*
 * Limits electrical conversion to the branch around the first selected element, which can be a
 * family instance or an electrical system. Circuits are converted from that instance or from the
 * selected system's base equipment. Panels are then built from the base equipment of those
 * circuits. In one transaction, they are created, ordered into the supply tree and phased, once
 * for each system type the selection involves.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Comparers;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.Model.Elements;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit;

using RevitAPIVersions.Resolver;

namespace DraneDex.RevitManager.DataConverters.Electrical.Builders
{
    public class OneBranchElectricalDataBuilder : ElectricalDataBuilder
    {
        #region Fields and properties

        private Element _selectedElement;

        /// <summary>
        /// Resolved from the first selected id on first read and then cached, so later selection
        /// changes do not reach this builder.
        /// </summary>
        private Element SelectedElement =>
            this._selectedElement ?? (this._selectedElement = DocumentController.GetElementById (SytaDorController.SelectedElementsIds.FirstOrDefault ()));

        #endregion

        public OneBranchElectricalDataBuilder (ElectricalInitialData initialData) : base (initialData)
        {
        }

        public override void CreateElectricalCircuits ()
        {
            var executeTimeLogger = new ExecuteTimeLogger (true);
            // Any other kind of element converts nothing; only the timing is logged.
            switch (this.SelectedElement)
            {
                case FamilyInstance _familyInstance:
                    ElectricalConverter.CreateElectricalCircuits (_familyInstance);
                    break;

                case ElectricalSystem _electricalSystem:
                    ElectricalConverter.CreateElectricalCircuits (_electricalSystem.BaseEquipment);
                    break;
            }

            executeTimeLogger.StopAndWriteLog ("\t\t\t CreateElectricalCircuits");
        }

        protected override void CreateAndStructurePanels ()
        {
            var executeTimeLogger = new ExecuteTimeLogger (true);

            // Starts from circuits already in ElectricalData, so CreateElectricalCircuits has to
            // run first.
            IEnumerable<ElectricalSystem> _electricalSystems = ElectricalData.ElectricalCircuits
                .Select (n => DocumentController.GetElementById (n.Id))
                .OfType<ElectricalSystem> ();

            // ElementComparer removes repeats, so equipment feeding several circuits is handled
            // once, and OfType also drops null base equipment.
            List<FamilyInstance> _baseEquipments = _electricalSystems
                .Select (n => n.BaseEquipment)
                .Distinct (new ElementComparer ())
                .OfType<FamilyInstance> ()
                .ToList ();

            IEnumerable<ElectricalSystemType> _systemTypes = GetSystemTypes ();
            DocumentController.ExecuteTransaction (() =>
            {
                foreach (ElectricalSystemType _systemType in _systemTypes)
                {
                    // Equipment with no fire-alarm parent circuits is kept for every system type;
                    // otherwise it is kept only when one of those circuits has the current type.
                    List<FamilyInstance> _baseEquipmentSystemTypes = _baseEquipments
                        .Where (n =>
                        {
                            var _parentElectricalSystems = n.GetParentElectricalCircuits (ElectricalSystemType.FireAlarm).ToArray ();
                            return _parentElectricalSystems.IsEmpty () ||
                                   _parentElectricalSystems.Any (s => s.SystemType == _systemType);
                        })
                        .ToList ();

                    ElectricalDataHelper.CreateElectricalPanels (_systemType, _baseEquipmentSystemTypes);
                    ElectricalDataHelper.OrderElectricalPanels (_systemType, _baseEquipmentSystemTypes);
                    // SetPhases starts from all first power-circuit panels, not just this
                    // iteration's equipment, and runs once per system type.
                    ElectricalDataHelper.SetPhases ();
                }
            }, TransactionNames.SetDefaultValues);

            executeTimeLogger.RestartAndWriteLog ("\t\t\t CreateAndStructurePanels");
        }

        /// <summary>
        /// Any other kind of element yields an empty list, so the transaction loop does no work.
        /// </summary>
        private IEnumerable<ElectricalSystemType> GetSystemTypes ()
        {
            switch (this.SelectedElement)
            {
                case FamilyInstance _familyInstance:
                    // Distinct keeps an instance on several circuits of one type from being
                    // processed twice for that type.
                    return RevitVersionResolver.GetElectricalSystems (_familyInstance).Select (n => n.SystemType).Distinct ();

                case ElectricalSystem _electricalSystem:
                    return new List<ElectricalSystemType> { _electricalSystem.SystemType };
            }

            return new List<ElectricalSystemType> ();
        }
    }
}
