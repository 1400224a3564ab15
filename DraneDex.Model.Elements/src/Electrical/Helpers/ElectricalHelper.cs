using DraneDex.Model.Elements.Comparers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using System.Linq;

namespace DraneDex.Model.Elements.Electrical.Helpers
{
    /// <summary>
    /// Класс, состоящий из методов, 
    /// обеспечивающих общие, и не специфичные для конкретных типов объектов Электрика, действия
    /// </summary>
    public class ElectricalHelper
    {
        /// <summary>
        /// Метод проверки допустимости связывания источника и потребителя электропитания
        /// </summary>
        public static bool CheckConnectToPanel(IElectricalPanel sourceElectricalPanel, IElectricalPanel targetElectricalPanel)
        {
            // Проверка - потребитель и источник относятся к одной и той же системе электропитания
            if (sourceElectricalPanel.SytaDorElectricalSystemType != targetElectricalPanel.SytaDorElectricalSystemType)
            {
                return false;
            }
            // Проверка - источник электропитания является предком потребителя
            if (sourceElectricalPanel.Node.Children.Contains(targetElectricalPanel.Node))
            {
                // Only direct children are checked; a deeper descendant is not detected here.
                return false;
            }
            // Обоим должны быть созданы (или не созданы) параметры электроснабжения
            var sourcePowerElectrical = sourceElectricalPanel.PowerElectrical;
            var targetPowerElectrical = targetElectricalPanel.PowerElectrical;
            // Neither side has supply parameters yet: the link is allowed without checking phases
            // or voltage.
            if (sourcePowerElectrical == null && targetPowerElectrical == null)
            {
                return true;
            }
            // Exactly one side has supply parameters: the pair is rejected, so phases and voltage
            // are never compared against a missing side.
            if (sourcePowerElectrical == null || targetPowerElectrical == null)
            {
                return false;
            }
            // Число фаз источника не должно превышать число фаз потребителя
            if (targetPowerElectrical.PhasesNumber < sourcePowerElectrical.PhasesNumber)
            {
                // A single-phase target cannot take a three-phase source, while a three-phase
                // target may take a single-phase one.
                return false;
            }
            // Напряжения источника и потребителя должны быть одинаковыми
            // (напряжением источника потребителя является напряжение потребляемого источником ТП)
            if (targetElectricalPanel.ElectricalType == ElectricalType.ElectricalTransformer)
            {
                // A transformer target is judged by its transformer's secondary voltage, not its
                // own PowerElectrical voltage; this reads
                // PowerElectricalPanel.ElectricalTransformer, so a transformer panel must have
                // both set.
                return targetElectricalPanel.PowerElectricalPanel.ElectricalTransformer.SecondaryVoltage.Equals(sourcePowerElectrical.Voltage);
            }
            else
            {
                return sourcePowerElectrical.Voltage.Equals(targetPowerElectrical.Voltage);
            }
        }

        /// <summary>
        /// Добавляет помещение к цепи.
        /// </summary>
        /// <param name="electricalCircuit">Цепь.</param>
        /// <param name="electricalElement">Элемент, содержащий помещение.</param>
        public static void AddRoom(IElectricalCircuit electricalCircuit, IElectricalElement electricalElement)
        {
            IRoom room = electricalElement.Room;
            if (room == null)
            {
                // Elements without a room leave the circuit unchanged.
                return;
            }

            // Проверим, не является ли добавляемое помещение дубликатом
            var isContains = electricalCircuit.Rooms.Contains(room, new ElementComparer<IRoom>());
            if (!isContains)
            {
                electricalCircuit.Rooms.Add(room);
            }
        }
    }
}
