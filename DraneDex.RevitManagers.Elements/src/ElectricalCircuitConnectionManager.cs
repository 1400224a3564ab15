/*
 * Moves selected circuits one step up or down in a panel's observable list and mirrors each step
 * in the Revit model. A public move call wraps the whole pass in one transaction. Each selected
 * circuit is then tried against its neighbour in the chosen direction. An allowed swap moves the
 * list entry and, inside a sub-transaction, disconnects both electrical systems from their shared
 * panel and reconnects them in reverse order. The list items must be the very objects in the
 * selection, because positions are found with IndexOf after casting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit;
using Document = Autodesk.Revit.DB.Document;

namespace DraneDex.RevitManagers.Elements
{
    public class ElectricalCircuitConnectionManager
    {
        /// <summary>
        /// Read from DocumentController on every access, so the calls act on whatever document it
        /// currently holds.
        /// </summary>
        private static Document Document => DocumentController.Document;

        public static void MoveDownElectricalCircuits<T>(ObservableCollection<T> panelElectricalCircuits, IList<IElectricalCircuit> electricalCircuits)
            => MoveElectricalCircuits(panelElectricalCircuits, electricalCircuits, Direction.Down);

        public static void MoveUpElectricalCircuits<T>(ObservableCollection<T> panelElectricalCircuits, IList<IElectricalCircuit> electricalCircuits)
            => MoveElectricalCircuits(panelElectricalCircuits, electricalCircuits, Direction.Up);

        /// <summary>
        /// All swaps of one move run inside a single transaction, which the sub-transactions in the
        /// swap step need to be open.
        /// </summary>
        private static void MoveElectricalCircuits<T>(ObservableCollection<T> panelElectricalCircuits, ICollection<IElectricalCircuit> electricalCircuits, Direction direction) => DocumentController.ExecuteTransaction
            (() => MoveElectricalCircuitsTransaction(panelElectricalCircuits, electricalCircuits, direction), TransactionNames.ElectricalSystems);

        /// <summary>
        /// Down walks the selection from its end and Up from its start, so with a selection in
        /// panel order the leading circuit moves first and frees the slot for the next one; for
        /// circuits at positions 2 and 3 moving up, 2 goes to 1, then 3 goes to 2.
        /// </summary>
        private static void MoveElectricalCircuitsTransaction<T>(ObservableCollection<T> panelElectricalCircuits, ICollection<IElectricalCircuit> electricalCircuits, Direction direction)
        {
            switch (direction)
            {
                case Direction.Down:
                    for (var i = electricalCircuits.Count - 1; i >= 0; i--)
                        ReplaceElectricalCircuits(panelElectricalCircuits, electricalCircuits, direction, i);

                    break;
                case Direction.Up:
                    for (var i = 0; i < electricalCircuits.Count; i++)
                        ReplaceElectricalCircuits(panelElectricalCircuits, electricalCircuits, direction, i);

                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
        }

        private static void ReplaceElectricalCircuits<T>(ObservableCollection<T> panelElectricalCircuits, ICollection<IElectricalCircuit> electricalCircuits, Direction direction, int i)
        {
            var electricalCircuit1 = electricalCircuits.ElementAt(i);
            var index1 = panelElectricalCircuits.IndexOf((T)electricalCircuit1);

            // A circuit already at the first position (Up) or the last position (Down) is left in
            // place.
            if (direction == Direction.Up && index1 == 0 || direction == Direction.Down && index1 == panelElectricalCircuits.Count - 1)
                return;

            var index2 = direction == Direction.Up ? index1 - 1 : index1 + 1;
            var electricalCircuit2 = (IElectricalCircuit)panelElectricalCircuits.ElementAt(index2);

            // A neighbour that is also selected is not swapped, so a selected block pressed
            // against an edge keeps its order instead of its members trading places.
            if (electricalCircuits.Contains(electricalCircuit2))
                return;

            ReplaceElectricalCircuits(panelElectricalCircuits, electricalCircuit1, electricalCircuit2);
        }

        private static void ReplaceElectricalCircuits<T>(ObservableCollection<T> panelElectricalCircuits, IElectricalCircuit electricalCircuit1, IElectricalCircuit electricalCircuit2)
        {
            var index1 = panelElectricalCircuits.IndexOf((T)electricalCircuit1);
            var index2 = panelElectricalCircuits.IndexOf((T)electricalCircuit2);

            var smallerIndex = Math.Min(index1, index2);
            var biggerIndex = Math.Max(index1, index2);

            // For neighbouring entries, moving the later one to the earlier index swaps the two.
            panelElectricalCircuits.Move(biggerIndex, smallerIndex);

            var electricalSystem1 = (ElectricalSystem)Document.GetElement(new ElementId(electricalCircuit1.Id));
            var electricalSystem2 = (ElectricalSystem)Document.GetElement(new ElementId(electricalCircuit2.Id));

            using (var subTransaction = new SubTransaction(Document))
            {
                subTransaction.Start();
                ReplaceElectricalSystems(electricalSystem1, electricalSystem2);
                subTransaction.Commit();
            }
        }

        private static void ReplaceElectricalSystems(ElectricalSystem electricalSystem1, ElectricalSystem electricalSystem2)
        {
            // Circuits fed by different equipment are left unchanged in the model, even though
            // their list entries were already swapped.
            if (electricalSystem1.BaseEquipment.Id != electricalSystem2.BaseEquipment.Id)
                return;

            var electricalPanel = electricalSystem1.BaseEquipment;
            var electricalCircuitNumber1 = StringHelper.LastInt(electricalSystem1.CircuitNumber, 0);
            var electricalCircuitNumber2 = StringHelper.LastInt(electricalSystem2.CircuitNumber, 1);

            electricalSystem1.DisconnectPanel();
            electricalSystem2.DisconnectPanel();

            // The system that had the higher trailing number is reconnected first: with numbers 3
            // and 4, system 2 selects the panel before system 1.
            if (electricalCircuitNumber1 < electricalCircuitNumber2)
            {
                electricalSystem2.SelectPanel(electricalPanel);
                electricalSystem1.SelectPanel(electricalPanel);
            }
            else
            {
                electricalSystem1.SelectPanel(electricalPanel);
                electricalSystem2.SelectPanel(electricalPanel);
            }
        }
    }
}
