using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.RevitManagers.Elements.Filters;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.Tests.RevitData;
using NUnit.Framework;

namespace DraneDex.Tests.RevitManagers
{
    /// <summary>
    /// 028's view filters of a circuit on the active view of the stand-in document, its shared
    /// parameters bound by 033's check.
    /// </summary>
    [TestFixture]
    public class FilterManagerTests : RevitDocumentTestBase
    {
        [SetUp]
        public void BindParametersOnAView()
        {
            Assert.That(ElectricalManager.Check(Document.Document), Is.True);
            Document.Document.ActiveView = Document.Document.AddElement(new View { Name = "Level 0" });
        }

        [Test]
        public void CircuitFilterDimsADeviceOfAnotherCircuit()
        {
            var document = Document.Document;
            // Each device's circuit id, as 001's updater writes it.
            Document.D1.get_Parameter(SytaDorSharedParameters.Id_ElectricalSystem.Guid).Set(Document.C1.Id.IntegerValue);
            Document.D2.get_Parameter(SytaDorSharedParameters.Id_ElectricalSystem.Guid).Set(Document.C2.Id.IntegerValue);
            Convert();
            var c1 = ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue);

            new FilterManager(document).CreateElectricalCircuitFilter(c1);

            // The devices hold no Id (only panels get one): D1 of C1 stays, D2 of C2 is dimmed.
            var filter = Filter($"### !(Electrical Circuit ({c1.Id}) - Elements) ###");
            Assert.That(document.ActiveView.GetFilterOverrides(filter.Id).Halftone, Is.True);
            Assert.That((filter.ElementFilter.PassesFilter(Document.D1), filter.ElementFilter.PassesFilter(Document.D2)), Is.EqualTo((false, true)));
        }

        [Test]
        public void CircuitFilterHighlightsItsPanel()
        {
            var document = Document.Document;
            // The panel's own id, as 001's updater writes it.
            Document.P1.get_Parameter(SytaDorSharedParameters.Id.Guid).Set(Document.P1.Id.IntegerValue);
            Convert();
            var c1 = ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue);

            new FilterManager(document).CreateElectricalCircuitFilter(c1);

            var filter = Filter($"### Electrical Circuit ({c1.Id}) - Panel ###");
            Assert.That(filter.Categories, Contains.Item(Document.P1.Category.Id));
            Assert.That(filter.ElementFilter.PassesFilter(Document.P1), Is.True);
        }

        private ParameterFilterElement Filter(string name) =>
            new FilteredElementCollector(Document.Document).OfClass(typeof(ParameterFilterElement)).Cast<ParameterFilterElement>()
                .Single(n => n.Name == name);
    }
}
