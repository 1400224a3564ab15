/*
 * Candidate cabinets grouped by kind (inlet, line, sectional), each held as a sequence that may be
 * lazily evaluated.
 */
using System.Collections.Generic;
using NkuSelector.Model;

namespace NkuSelector.Controller.Service
{
    internal class SuitedPanels
    {
        public IEnumerable<InletCabinet> InletPanels { get; set; }
        public IEnumerable<LineCabinet> LinePanels { get; set; }
        public IEnumerable<SectionalCabinet> SectionalPanels { get; set; }
    }

}
