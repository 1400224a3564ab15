// Stand-in for Revit's API: ElectricalDemandFactorDefinition, a demand factor element keeping its rule, additional load and values.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalDemandFactorDefinition : Element
    {
        private IList<ElectricalDemandFactorValue> _values = new List<ElectricalDemandFactorValue>();

        public ElectricalDemandFactorRule RuleType { get; set; }

        public double AdditionalLoad { get; set; }

        public bool IncludeAdditionalLoad { get; set; }

        public IList<ElectricalDemandFactorValue> GetValues() => _values.ToList();

        public void SetValues(IList<ElectricalDemandFactorValue> values) => _values = values.ToList();

        /// <summary>
        /// Unlike Revit, which rejects a name already in use, this stub accepts any name,
        /// duplicates included.
        /// </summary>
        public static ElectricalDemandFactorDefinition Create(Document document, string name) =>
            document.AddElement(new ElectricalDemandFactorDefinition
            {
                Name = name,
                Category = Category.GetCategory(document, BuiltInCategory.OST_ElectricalDemandFactorDefinitions)
            });
    }
}
