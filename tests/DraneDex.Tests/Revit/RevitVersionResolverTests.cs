/*
 * Sets the static RevitVersion of RevitVersionResolver in each test to select its version-specific
 * path, and TearDown puts it back to 0 so other tests start from the same state. One case compares
 * two internal definitions that share a name but have different built-in ids: they are equal under
 * 2016 and not under 2017. The other tests add a family parameter through the group and type
 * proxies under 2021 and under 2022.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using NUnit.Framework;
using RevitAPIVersions.Resolver;
using RevitAPIVersions.Resolver.Parameters;

namespace DraneDex.Tests.Revit
{
    [TestFixture]
    public class RevitVersionResolverTests
    {
        [TearDown]
        public void ResetVersion() => RevitVersionResolver.RevitVersion = 0;

        [TestCase(2016, true)]
        [TestCase(2017, false)]
        public void InternalDefinitionsCompareByNameBefore2017AndByIdFrom2017(int revitVersion, bool expected)
        {
            RevitVersionResolver.RevitVersion = revitVersion;
            // Same name, but only the first carries a built-in parameter, so the two match by name
            // and differ by id.
            var definition1 = new InternalDefinition("Load", BuiltInParameter.WALL_ATTR_ROOM_BOUNDING);
            var definition2 = new InternalDefinition("Load");

            Assert.That(RevitVersionResolver.EqualsInternalDefinitions(definition1, definition2), Is.EqualTo(expected));
        }

        [Test]
        public void FamilyParameterBefore2022TakesRevitsGroupAndTypeThroughTheProxies()
        {
            RevitVersionResolver.RevitVersion = 2021;
            var familyManager = new Document(new Application("2021"), "Family", true).FamilyManager;

            var parameter = RevitVersionResolver.AddFamilyParameter(familyManager, "Length",
                BuiltInParameterGroupProxy.PG_ELECTRICAL_LOADS, ParameterTypeProxy.Length, true);

            // Under 2021 the proxies map onto the matching BuiltInParameterGroup and ParameterType
            // values, and the last argument makes the parameter an instance parameter.
            Assert.That(parameter.Definition.ParameterGroup, Is.EqualTo(BuiltInParameterGroup.PG_ELECTRICAL_LOADS));
            Assert.That(parameter.Definition.ParameterType, Is.EqualTo(ParameterType.Length));
            Assert.That(parameter.IsInstance, Is.True);
        }

        [Test]
        public void FamilyParameterFrom2022GoesThroughForgeTypeIds()
        {
            RevitVersionResolver.RevitVersion = 2022;
            var familyManager = new Document(new Application("2022"), "Family", true).FamilyManager;

            var parameter = RevitVersionResolver.AddFamilyParameter(familyManager, "Length",
                BuiltInParameterGroupProxy.PG_ELECTRICAL_LOADS, ParameterTypeProxy.Length, false);

            // From 2022 the definition keeps no legacy group and stays INVALID; the family manager
            // then finds the added parameter by its name.
            Assert.That(parameter.Definition.ParameterGroup, Is.EqualTo(BuiltInParameterGroup.INVALID));
            Assert.That(familyManager.get_Parameter("Length"), Is.SameAs(parameter));
        }
    }
}
