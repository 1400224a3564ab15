/*
 * An energy meter that holds its accuracy class and its input and output options; its model text
 * is type, current and accuracy class.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using Interfaces.Devices;

    public class EnergyMeter : AbstractElectricalDevice, IEnergyMeter
    {
        public string AccuracyClass { get; set; }

        public bool DirectInput { get; set; }

        public bool IsModbus { get; set; }

        public bool IsMultiTariff { get; set; }

        public bool IsPulseOutput { get; set; }
        /// <summary>
        /// Example: type "EM", rated current 5 and class "1" give "EM 5A 1".
        /// </summary>
        public override string ModelAsString => $"{Product.Type} {RatedCurrent}A {AccuracyClass}";
    }
}
