/*
 * Checks word filtering of element names: And keeps only names holding every word, in list order;
 * Or ranks names by matched words. The first-match helper falls back to the first element.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneDex.Helpers.Common.Filters;
using DraneDex.Model.Interfaces.Common;
using NUnit.Framework;

namespace DraneDex.Tests.HelpersCommon
{
    [TestFixture]
    public class SytaDorElementFilterTests
    {
        /// <summary>
        /// A minimal IElement that holds no PropertyChanged handlers and always has Id 0; only Name
        /// matters to the filter.
        /// </summary>
        private class NamedElement : IElement
        {
            public NamedElement(string name) => Name = name;

            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

            public int Id => 0;

            public string Name { get; set; }
        }

        private static readonly IList<IElement> Families = new IElement[]
        {
            new NamedElement("Sheet A3 next"), new NamedElement("Title A4"), new NamedElement("SHEET A3 First")
        };

        [Test]
        public void AndKeepsOrderOrRanksByMatchedWords()
        {
            // Families[0] and Families[2] both hold "sheet" and "a3", matched regardless of case,
            // and keep their list order.
            Assert.That(SytaDorElementFilter.FilterElementNames(Families, FilterMode.And, "sheet", "a3"), Is.EqualTo(new[] { Families[0], Families[2] }));
            // Families[2] matches "first" and "sheet", two words, so it leads; the other two each
            // match one word.
            Assert.That(SytaDorElementFilter.FilterElementNames(Families, FilterMode.Or, "a4", "first", "sheet"), Is.EqualTo(new[] { Families[2], Families[1], Families[0] }));
        }

        [Test]
        public void FirstFilteredElementFallsBackToFirstElement()
        {
            Assert.That(Families.GetFirstFilteredElement(FilterMode.Or, "first", "a3"), Is.SameAs(Families[2]));
            // No name holds "missing", so the first element is returned.
            Assert.That(Families.GetFirstFilteredElement(FilterMode.And, "missing"), Is.SameAs(Families[0]));
        }
    }
}
