/*
 * Keeps parameters derived from electrical circuits current when a circuit is added or modified.
 * For each ElectricalSystem, SetParameters first computes the cable length outside trays and then
 * copies the circuit's designation and element id onto every element in the circuit. Each step has
 * its own try, so a failure in the length step still lets the element parameters be written.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.Events.Updaters
{
    internal class ElectricalSystemElementUpdater : IUpdater
    {
        private readonly UpdaterId _updaterId;

        internal ElectricalSystemElementUpdater(AddInId id)
        {
            _updaterId = new UpdaterId(id, new Guid("2750FAA5-CB74-40CB-A45C-8AEC9BA4DFD2"));
        }

        public void Execute(UpdaterData data)
        {
            try
            {
                Document doc = data.GetDocument();
                var elementsIds = data.GetAddedElementIds().Concat(data.GetModifiedElementIds());
                var electricalSystems = elementsIds.Select(doc.GetElement).OfType<ElectricalSystem>().ToList();
                electricalSystems.ForEach(SetParameters);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private static void SetParameters(ElectricalSystem electricalSystem)
        {
            SetCableLengthOutCableTray(electricalSystem);
            SetElementsParameters(electricalSystem);
        }

        private static void SetCableLengthOutCableTray(ElectricalSystem electricalSystem)
        {
            try
            {
                // A missing length parameter counts as 0, so a circuit lacking the in-tray value
                // reports its full length as outside.
                var droppedCableLength = electricalSystem.get_Parameter(SytaDorSharedParameters.Cable_Length.Guid)?.AsDouble() ?? 0;
                var cableLengthInCableTray = electricalSystem.get_Parameter(SytaDorSharedParameters.Cable_Length_InCableTray.Guid)?.AsDouble() ?? 0;
                // Example: a total of 25 with 18 in trays gives 7 outside; no check keeps the
                // result from going below zero.
                var cableLengthOutsideCableTray = droppedCableLength - cableLengthInCableTray;
                electricalSystem.get_Parameter(SytaDorSharedParameters.Cable_Length_OutsideCableTray.Guid)?.Set(cableLengthOutsideCableTray);
            }
            catch (Exception exception)
            {
                // The circuit's id, panel and name are logged before the exception, so the failing
                // circuit can be identified.
                Logger.Error($"[{electricalSystem?.Id}] {electricalSystem?.PanelName} - {electricalSystem?.Name}");
                Logger.Error(exception);
            }
        }

        private static void SetElementsParameters(ElectricalSystem electricalSystem)
        {
            try
            {
                // A missing designation yields null, and that null is passed to Set on each
                // element.
                var circuitNumber = electricalSystem.get_Parameter(SytaDorSharedParameters.Circuit_Designation.Guid)?.AsString();
                var idElectricalSystem = electricalSystem.Id.IntegerValue;
                foreach (Element element in electricalSystem.Elements)
                {
                    element.get_Parameter(SytaDorSharedParameters.Circuit_Designation.Guid)?.Set(circuitNumber);
                    // The integer id lets each connected device point back to its circuit.
                    element.get_Parameter(SytaDorSharedParameters.Id_ElectricalSystem.Guid)?.Set(idElectricalSystem);
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        /// <summary>
        /// Only power circuits with a stored phase value are changed.
        /// </summary>
        private static void LimitPhaseValue(ElectricalSystem elcetricalSystem)
        {
            try
            {
                if (elcetricalSystem.SystemType != ElectricalSystemType.PowerCircuit)
                    return;

                var phaseParameter = elcetricalSystem.get_Parameter(SytaDorSharedParameters.Circuit_Phase.Guid);
                if (phaseParameter?.HasValue != true)
                    return;

                var phase = phaseParameter.AsInteger();
                var numberPoles = elcetricalSystem.PolesNumber;
                // For one pole, values of 0 or less become -1, values above 3 become 3, and 1 to 3
                // stay as they are. Circuits with more poles always get 0.
                if (numberPoles == 1)
                {
                    if (phase <= 0)
                        phase = -1;
                    else if (phase < 1)
                        phase = 1;
                    else if (phase > 3)
                        phase = 3;
                }
                else
                {
                    phase = 0;
                }

                phaseParameter.Set(phase);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        public string GetAdditionalInformation()
        {
            return string.Empty;
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.MEPSystems;
        }

        public UpdaterId GetUpdaterId()
        {
            return _updaterId;
        }

        public string GetUpdaterName()
        {
            return GetType().Name;
        }
    }
}
