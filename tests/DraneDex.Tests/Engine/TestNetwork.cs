/*
 * Builds a small network in the static ElectricalData store. Each constructor call registers its
 * panels, circuits and loads there, so every fixture that makes one calls ElectricalData.Destroy
 * afterwards. Circuit fits a hand-made cable and a C-curve breaker without catalogue ids. Element
 * attaches a load and its load class. A circuit therefore exists, with its devices, before its
 * loads are added.
 */
using System.Collections.Generic;
using DraneDex.Controllers.Locker;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Tests.Engine
{
    /// <summary>
    /// P1 (3 ph, 230/400 V, the source) feeds P2 (3 ph, 230/400 V) through F1 (50 m, r 2 mOhm/m, C50).
    /// P2 feeds C1 (1 ph, L1, two lights of 1150 VA, 20 m, C16), C2 (1 ph, L1, sockets 4600 VA,
    /// 15 m, C25) and C3 (3 ph, motor 6000 VA, 20 m, C16); final cables r 10 mOhm/m. cos 1, x 0,
    /// r0 = 4 r. Lighting: 1 lamp 1.0, 2 to 10 lamps 0.5; sockets and motor: 1.0.
    /// </summary>
    public class TestNetwork
    {
        /// <summary>
        /// These fields are public so tests can reach each node directly.
        /// </summary>
        public IElectricalPanel P1, P2;
        public IElectricalCircuit F1, C1, C2, C3;
        public IElectricalElement Sockets;

        public TestNetwork()
        {
            // Each demand-factor value is given as factor first, then its quantity bounds. C1's
            // two lamps fall in the second row, which halves 2300 W to 1150 W.
            var lighting = ElectricalElementCreator.CreateLoadClassification(1, "Lighting",
                ElectricalElementCreator.CreateElectricalDemandFactor(1, "Lighting", DemandFactorOptions.QuantityTable, new List<IDemandFactorValue>
                {
                    ElectricalElementCreator.CreateDemandFactorValue(1, 0, 1),
                    ElectricalElementCreator.CreateDemandFactorValue(0.5, 1, 10)
                }));
            // A constant factor of 1 over a range wide enough that no load here leaves it.
            var power = ElectricalElementCreator.CreateLoadClassification(2, "Power",
                ElectricalElementCreator.CreateElectricalDemandFactor(2, "Power", DemandFactorOptions.Constant, new List<IDemandFactorValue>
                {
                    ElectricalElementCreator.CreateDemandFactorValue(1, 0, 1000000)
                }));

            P1 = Panel(1, "P1");
            P2 = Panel(2, "P2");
            // F1 is 50 m at 0.002 Ohm/m, giving 0.1 Ohm. It has a permissible current of 100 A and
            // a 50 A breaker.
            F1 = Circuit(P1, 101, PhasesNumber.Three, 230, 50, 0.002, 100, 50);
            // P2 is linked twice, as F1's element and as a child node of P1; the calculations walk
            // both links.
            F1.AddElectricalElement(P2);
            P1.Node.AddChild(P2.Node);

            // At 0.01 Ohm/m, C1's 20 m give 0.2 Ohm.
            C1 = Circuit(P2, 201, PhasesNumber.One, 230, 20, 0.01, 27, 16);
            Element(C1, 20101, PhasesNumber.One, 1150, lighting);
            Element(C1, 20102, PhasesNumber.One, 1150, lighting);
            C2 = Circuit(P2, 202, PhasesNumber.One, 230, 15, 0.01, 40, 25);
            // Kept so tests can change the socket load and recalculate.
            Sockets = Element(C2, 20201, PhasesNumber.One, 4600, power);
            C3 = Circuit(P2, 203, PhasesNumber.Three, 230, 20, 0.01, 27, 16);
            Element(C3, 20301, PhasesNumber.Three, 6000, power);
        }

        private static IElectricalPanel Panel(int id, string name)
        {
            var panel = ElectricalElementCreator.Create3phPowerPanel(id, name, new Point(), 230);
            ElectricalData.AddElectricalPanel(panel);
            return panel;
        }

        private static IElectricalCircuit Circuit(IElectricalPanel panel, int id, PhasesNumber phasesNumber, double voltage,
            double lengthMetres, double r1, double currentPermissible, double ratedCurrent)
        {
            var circuit = ElectricalElementCreator.CreatePowerElectricalCircuit(id, phasesNumber, voltage);
            panel.AddElectricalCircuit(circuit);
            ElectricalData.AddElectricalCircuit(circuit);
            // CableLength is set in millimetres: 50 m becomes 50000.
            circuit.CableLength = lengthMetres * 1000;
            var cableModel = new ProductModel();
            // Held so these devices, which have no catalogue ids, are not written to JSON.
            using var refreshDevicesLock = new RefreshDevicesLock();
            circuit.Devices.CreateCableInstance(new PowerCable
            {
                DbProduct = new Product { DbProductModel = cableModel },
                DbProductModel = cableModel,
                Cores = phasesNumber == PhasesNumber.One ? 3 : 5,
                R1 = r1,
                R0 = 4 * r1,
                CurrentPermissible = currentPermissible
            });
            // Unlike the catalogue devices, this breaker is built in place with empty product
            // records.
            circuit.Devices.CreateCircuitBreakerInstance(new CurveCircuitBreaker
            {
                DbProduct = new Product(),
                DbProductModel = new ProductModel(),
                DbCurve = new Curve { Name = Curve.C },
                RatedCurrent = ratedCurrent,
                BreakingCapacity = 6000
            });
            return circuit;
        }

        private static IElectricalElement Element(IElectricalCircuit circuit, int id, PhasesNumber phasesNumber, double apparentLoad, ILoadClassification loadClassification)
        {
            var element = ElectricalElementCreator.CreatePowerElectricalElement(id, "Load", new Point(), phasesNumber, apparentLoad: apparentLoad);
            // The load class is also given the element, so the class's element list matches the
            // loads that use it.
            element.PowerElectrical.LoadClassification = loadClassification;
            loadClassification.ElectricalElements.Add(element);
            ElectricalData.AddElectricalElement(element);
            // The element is registered globally before it joins the circuit.
            circuit.AddElectricalElement(element);
            return element;
        }
    }
}
