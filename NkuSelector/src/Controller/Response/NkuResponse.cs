/*
 * Selection result: one inlet cabinet, a collection of line cabinets and one sectional cabinet.
 */
using System.Collections.Generic;
using NkuSelector.Model;

namespace NkuSelector.Controller.Response
{
    public class NkuResponse : INkuResponse
    {
        public InletCabinet InletCabinet { get; set; }
        public ICollection<LineCabinet> LineCabinets { get; set; }
        public SectionalCabinet SectionalCabinet { get; set; }
    }
}
