/*
 * Runs the add-in's shared-parameter checks on fresh documents, then reads back the document's
 * parameter bindings to confirm each parameter set is bound to its categories. Bindings turns the
 * binding map into entries keyed by GUID. AssertBound checks every parameter of a set against the
 * expected categories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using NUnit.Framework;

namespace DraneDex.Tests.RevitManagers
{
    /// <summary>
    /// 033's checks on a stand-in document: every shared parameter of the add-in bound to its
    /// categories, the conflicting parameter removed first.
    /// </summary>
    [TestFixture]
    public class SharedParametersCheckTests
    {
        [Test]
        public void ElectricalManagerCheckBindsEveryParameterToItsCategoriesAndDeletesTheConflictingOne()
        {
            var document = new Document(new Application("2022"), "Project");
            // A parameter already in the document under this GUID, which Check is expected to
            // remove.
            var conflicting = SharedParameterElement.Create(document,
                new ExternalDefinition("Conflict", new Guid("b8ec1923-a93c-48ed-99ed-ea15f335d109")));

            Assert.That(ElectricalManager.Check(document), Is.True);

            Assert.That(document.GetElement(conflicting.Id), Is.Null);
            var bindings = Bindings(document);
            AssertBound(bindings, SytaDorSharedParameters.ElectricalEquipmentParameters, BuiltInCategory.OST_ElectricalEquipment);
            AssertBound(bindings, SytaDorSharedParameters.ElectricalCircuitParameters, BuiltInCategory.OST_ElectricalCircuit);
            // Id_Owner goes on sheets and generic annotations, the two categories that report
            // sheets and report items read it from.
            AssertBound(bindings, new[] { SytaDorSharedParameters.Id_Owner }, BuiltInCategory.OST_Sheets, BuiltInCategory.OST_GenericAnnotation);
            AssertBound(bindings, SytaDorSharedParameters.CableTrayFillingParameterSet, BuiltInCategory.OST_CableTray);
        }

        [Test]
        public void CableRoutingCheckBindsTheCableRoutingCircuitParameters()
        {
            var document = new Document(new Application("2022"), "Project");

            Assert.That(CableRouting.Check(document), Is.True);

            var bindings = Bindings(document);
            AssertBound(bindings, SytaDorSharedParameters.CableRoutingCircuitParameters, BuiltInCategory.OST_ElectricalCircuit);
            AssertBound(bindings, SytaDorSharedParameters.CableTraceParameterSet, BuiltInCategory.OST_CableTray, BuiltInCategory.OST_Conduit);
        }

        private static Dictionary<Guid, ElementBinding> Bindings(Document document)
        {
            var result = new Dictionary<Guid, ElementBinding>();
            // Walks the binding map, where each key is a definition and each value its binding; a
            // GUID seen twice would keep its last entry.
            var iterator = document.ParameterBindings.ForwardIterator();
            while (iterator.MoveNext())
                result[((ExternalDefinition)iterator.Key).GUID] = (ElementBinding)iterator.Current;
            return result;
        }

        private static void AssertBound(Dictionary<Guid, ElementBinding> bindings, IEnumerable<SharedParameterDefinition> parameters, params BuiltInCategory[] categories)
        {
            foreach (var parameter in parameters)
            {
                // The GUID is passed as the failure message so a failure names the missing
                // parameter.
                Assert.That(bindings.ContainsKey(parameter.Guid), parameter.Guid.ToString());
                var bound = bindings[parameter.Guid].Categories.OfType<Category>().Select(n => (BuiltInCategory)n.Id.IntegerValue);
                // A superset is checked because a parameter may be bound to more categories than
                // the ones listed.
                Assert.That(bound, Is.SupersetOf(categories), parameter.Guid.ToString());
            }
        }
    }
}
