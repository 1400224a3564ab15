/*
 * This part of INkuResponse holds the chosen cabinets: one inlet cabinet, a collection of line
 * cabinets and one sectional cabinet.
 */
using System.Collections.Generic;
using NkuSelector.Model;

namespace NkuSelector.Controller.Response
{
    public partial interface INkuResponse
    {
        InletCabinet InletCabinet { get; set; }
        ICollection<LineCabinet> LineCabinets { get; set; }
        SectionalCabinet SectionalCabinet { get; set; }
    }
}
