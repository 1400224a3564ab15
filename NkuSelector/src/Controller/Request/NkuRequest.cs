/*
 * Input to a cabinet selection: catalogue entities the caller picked, plus counts of currents,
 * outputs and modules.
 */
using System.Collections.Generic;
using NkuSelector.Controller.Attributes;
using NkuSelector.Model;

namespace NkuSelector.Controller.Request
{
    public class NkuRequest
    {
        public PanelType PanelType { get; set; }
        public AutomationDegree AutomationDegree { get; set; }
        public InputConnectionType InputConnectionType { get; set; }
        public InputsNumber InputsNumber { get; set; }
        public int CurrentValue { get; set; }
        /// <summary>
        /// Tags this count with the component name "630". The attribute is readable through
        /// reflection and does not change the value.
        /// </summary>
        [VectorComponentName("630")]
        public int Output630Amount { get; set; }
        [VectorComponentName("250")]
        public int Output250Amount { get; set; }
        [VectorComponentName("ActiRailNumber")]
        public int ActiRailNumber { get; set; }
        public int ActiModulesNumber { get; set; }
        public SectionsRelation SectionsRelation { get; set; }
        /// <summary>
        /// Nullable, so null stands for "not specified", as distinct from an explicit false.
        /// </summary>
        public bool? IsDoubleSections { get; set; }
        public Dimension CableBayDimension { get; set; }
        public bool? IsPragmaMini { get; set; }
        /// <summary>
        /// String-keyed integer pairs. Duplicate keys are allowed, because an enumerable of pairs
        /// is not a dictionary.
        /// </summary>
        public IEnumerable<KeyValuePair<string, int>> HighCurrentOutputs { get; set; }
    }
}
