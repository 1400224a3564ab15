using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitManagers.Elements;
using DraneDex.Tests.RevitData;
using NUnit.Framework;

namespace DraneDex.Tests.MainWindow
{
    /// <summary>
    /// Moving circuits up and down in 043's circuits grid: its Move commands hand the shown
    /// panel's circuits and the selected ones to 028's connection manager (the grid's view model
    /// holds WPF-typed command delegates and cannot load under Mono), on panel P1 of the stand-in
    /// document.
    /// </summary>
    [TestFixture]
    public class CircuitsOrderTests : RevitDocumentTestBase
    {
        [Test]
        public void CircuitsMoveUpAndDownInThePanelAndTradeTheirNumbers()
        {
            Convert();
            var p1 = ElectricalData.GetElectricalPanel(Document.P1.Id.IntegerValue);
            var c1 = ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue);
            var c2 = ElectricalData.GetElectricalCircuit(Document.C2.Id.IntegerValue);
            var cp2 = ElectricalData.GetElectricalCircuit(Document.CP2.Id.IntegerValue);
            Assert.That(p1.ElectricalCircuits, Is.EqualTo(new[] { c1, c2, cp2 }));

            ElectricalCircuitConnectionManager.MoveUpElectricalCircuits(p1.ElectricalCircuits, new List<IElectricalCircuit> { c2 });
            Assert.That(p1.ElectricalCircuits, Is.EqualTo(new[] { c2, c1, cp2 }));
            Assert.That((Document.C2.CircuitNumber, Document.C1.CircuitNumber), Is.EqualTo(("1", "2")));

            // The first circuit stays where it is; a block of two moves down past the third.
            ElectricalCircuitConnectionManager.MoveUpElectricalCircuits(p1.ElectricalCircuits, new List<IElectricalCircuit> { c2 });
            ElectricalCircuitConnectionManager.MoveDownElectricalCircuits(p1.ElectricalCircuits, new List<IElectricalCircuit> { c2, c1 });
            Assert.That(p1.ElectricalCircuits, Is.EqualTo(new[] { cp2, c2, c1 }));
            Assert.That(new[] { Document.CP2, Document.C2, Document.C1 }.Select(n => n.CircuitNumber), Is.EqualTo(new[] { "1", "2", "3" }));
        }
    }
}
