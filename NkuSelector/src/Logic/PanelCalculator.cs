namespace NkuSelector.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Controller.Attributes;
    using Controller.Request;
    using Controller.Response;
    using Controller.Service;
    using Model;

    /// <summary>
    /// Builds a panel from the catalogue. The request and every cabinet are read as vectors: the
    /// request properties marked with VectorComponentName and the high-current outputs name the
    /// components (outputs counted by rated current, DIN rails), and the modules number is one
    /// more. A panel is one inlet cabinet, the sectional cabinet its sections relation needs, and
    /// the line cabinets it takes for the sum of the vectors to reach the request.
    /// </summary>
    internal static class PanelCalculator
    {
        private const string RailsComponent = "ActiRailNumber";
        private const string ModulesComponent = "ActiModulesNumber";

        /// <summary>
        /// Of all panels that reach the request, the one with the fewest cabinets wins, then the
        /// one with the least surplus; null when the catalogue holds none.
        /// </summary>
        public static INkuResponse CalculatePanel(NkuRequest panelRequest, IEnumerable<InletCabinet> inletCabinets,
            IEnumerable<LineCabinet> lineCabinets, IEnumerable<SectionalCabinet> sectionalCabinets)
        {
            var suitedPanels = GetSuitedPanels(panelRequest, inletCabinets, lineCabinets, sectionalCabinets);
            var required = GetRequestVector(panelRequest);

            // Mini Pragma has no inlet cabinets: such a panel is made of line cabinets only.
            var inlets = panelRequest.IsPragmaMini == true ? new InletCabinet[] {null} : suitedPanels.InletPanels;
            var sectionals = IsSectionalCabinetNeeded(panelRequest) ? suitedPanels.SectionalPanels : new SectionalCabinet[] {null};

            NkuResponse bestResponse = null;
            var bestCount = 0;
            var bestSurplus = 0.0;
            foreach (var inlet in inlets)
            {
                foreach (var sectional in sectionals)
                {
                    var reached = required.Keys.ToDictionary(x => x, x => GetComponent(inlet, x) + GetComponent(sectional, x));
                    var lines = AddLineCabinets(required, reached, suitedPanels.LinePanels);
                    if (lines == null)
                        continue;

                    var count = lines.Count + (inlet == null ? 0 : 1) + (sectional == null ? 0 : 1);
                    var surplus = required.Sum(x => (reached[x.Key] - x.Value) / (double) Math.Max(x.Value, 1));
                    if (bestResponse != null && (count > bestCount || count == bestCount && surplus >= bestSurplus))
                        continue;

                    bestResponse = new NkuResponse {InletCabinet = inlet, LineCabinets = lines, SectionalCabinet = sectional};
                    bestCount = count;
                    bestSurplus = surplus;
                }
            }

            return bestResponse;
        }

        /// <summary>
        /// Keeps the cabinets of the requested type, current, input and options.
        /// </summary>
        private static SuitedPanels GetSuitedPanels(NkuRequest request, IEnumerable<InletCabinet> inletCabinets,
            IEnumerable<LineCabinet> lineCabinets, IEnumerable<SectionalCabinet> sectionalCabinets)
        {
            return new SuitedPanels
            {
                InletPanels = inletCabinets.Where(x => IsSuited(x, request) && IsSuited(x.Input, request)
                    && (request.IsDoubleSections == null || (x.IsDoubleSections ?? false) == request.IsDoubleSections)).ToList(),
                LinePanels = lineCabinets.Where(x => IsSuited(x, request) && x.Current?.Value == request.CurrentValue).ToList(),
                // A sectional cabinet with its own input (remote relation) must take the requested
                // connection too.
                SectionalPanels = sectionalCabinets.Where(x => IsSuited(x, request) && x.Current.Value == request.CurrentValue
                    && x.SectionsRelation?.Id == request.SectionsRelation?.Id
                    && (x.Input == null || x.Input.InputConnectionType.Id == request.InputConnectionType.Id)).ToList()
            };
        }

        private static bool IsSuited(Cabinet cabinet, NkuRequest request)
        {
            var cableBay = request.CableBayDimension;
            return cabinet.PanelTypeId == request.PanelType.Id
                   && (cabinet.AutomationDegree == null || cabinet.AutomationDegree.Id == request.AutomationDegree.Id)
                   && cabinet.Frame.Name.StartsWith("Mini Pragma") == (request.IsPragmaMini == true)
                   // A cable bay of zero width asks for none in particular.
                   && (cableBay == null || cableBay.Width == 0
                       || cabinet.CableBayDimension?.Width == cableBay.Width && cabinet.CableBayDimension.Depth == cableBay.Depth);
        }

        private static bool IsSuited(Input input, NkuRequest request)
        {
            return input.Current?.Value == request.CurrentValue
                   && input.InputConnectionType.Id == request.InputConnectionType.Id
                   && input.InputsNumber.Id == request.InputsNumber.Id;
        }

        /// <summary>
        /// Only a main panel whose sections are related takes a sectional cabinet.
        /// </summary>
        private static bool IsSectionalCabinetNeeded(NkuRequest request)
        {
            return request.PanelType.Name == "MainPanel" && request.SectionsRelation != null && request.SectionsRelation.Name != "None";
        }

        private static Dictionary<string, int> GetRequestVector(NkuRequest request)
        {
            var vector = typeof(NkuRequest).GetProperties()
                .Select(x => new {x.GetCustomAttribute<VectorComponentName>()?.Name, Property = x})
                .Where(x => x.Name != null)
                .ToDictionary(x => x.Name, x => (int) x.Property.GetValue(request));
            vector[ModulesComponent] = request.ActiModulesNumber;

            foreach (var output in request.HighCurrentOutputs ?? Enumerable.Empty<KeyValuePair<string, int>>())
            {
                vector.TryGetValue(output.Key, out var amount);
                vector[output.Key] = amount + output.Value;
            }

            return vector;
        }

        /// <summary>
        /// A component is the rails number, the modules number, or the number of outputs whose
        /// rated current is the component name.
        /// </summary>
        private static int GetComponent(Cabinet cabinet, string component)
        {
            if (cabinet == null)
                return 0;

            switch (component)
            {
                case RailsComponent:
                    return cabinet.ActiRailNumber.GetValueOrDefault();
                case ModulesComponent:
                    return cabinet.ActiModulesNumber;
                default:
                    return cabinet.PanelOutputs.Count(x => x.Output.CurrentValue.ToString() == component);
            }
        }

        /// <summary>
        /// Adds line cabinets one at a time, each time the one covering the largest share of what
        /// is still missing (the smaller cabinet among equals), until the request is reached; null
        /// when no line cabinet covers what is missing.
        /// </summary>
        private static List<LineCabinet> AddLineCabinets(Dictionary<string, int> required, Dictionary<string, int> reached,
            IEnumerable<LineCabinet> lineCabinets)
        {
            var lines = new List<LineCabinet>();
            while (true)
            {
                var missing = required.Where(x => x.Value > reached[x.Key]).ToDictionary(x => x.Key, x => x.Value - reached[x.Key]);
                if (missing.Count == 0)
                    return lines;

                var next = lineCabinets
                    .Select(x => new
                    {
                        Cabinet = x,
                        Share = missing.Sum(m => Math.Min(GetComponent(x, m.Key), m.Value) / (double) m.Value),
                        Size = required.Sum(r => GetComponent(x, r.Key) / (double) Math.Max(r.Value, 1))
                    })
                    .Where(x => x.Share > 0)
                    .OrderByDescending(x => x.Share).ThenBy(x => x.Size)
                    .FirstOrDefault();
                if (next == null)
                    return null;

                lines.Add(next.Cabinet);
                foreach (var component in required.Keys)
                {
                    reached[component] += GetComponent(next.Cabinet, component);
                }
            }
        }
    }
}
