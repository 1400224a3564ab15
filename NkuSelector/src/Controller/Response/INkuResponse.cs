using NkuSelector.Model;

namespace NkuSelector.Controller.Response
{
    /// <summary>
    /// NkuResponse implements it; the cabinets it answers with are in INkuResponse.Cabinets.cs.
    /// </summary>
    public partial interface INkuResponse
    {

    }
}
