// Stand-in for Revit's API: ElectricalDemandFactorDefinition, a demand factor keeping its rule and bands.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalDemandFactorDefinition : Element
    {
        private List<ElectricalDemandFactorValue> _values = new List<ElectricalDemandFactorValue>();

        public ElectricalDemandFactorRule RuleType { get; set; }

        public double AdditionalLoad { get; set; }

        public bool IncludeAdditionalLoad { get; set; }

        public IList<ElectricalDemandFactorValue> GetValues() => _values.ToList();

        public void SetValues(IList<ElectricalDemandFactorValue> values) => _values = values.ToList();

        public static ElectricalDemandFactorDefinition Create(Document document, string name) =>
            document.AddElement(new ElectricalDemandFactorDefinition
            {
                Name = name,
                Category = new Category(BuiltInCategory.OST_ElectricalDemandFactorDefinitions, "Electrical Demand Factor Definitions")
            });
    }
}
