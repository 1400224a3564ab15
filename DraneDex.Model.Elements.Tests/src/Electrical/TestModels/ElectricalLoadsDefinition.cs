/*
 * Plain data holder with no logic: a pole count, a list of load values, their load classification,
 * a power factor and a power cable for one load group.
 */
using System.Collections.Generic;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels
{
    public class ElectricalLoadsDefinition
    {
        public int PolesNumber { get; set; }
        public List<double> Loads { get; set; }
        public ILoadClassification LoadClassification { get; set; }
        public double PowerFactor { get; set; }
        public PowerCable PowerCable { get; set; }
    }
}
