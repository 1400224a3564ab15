using NkuSelector.Model;

namespace NkuSelector.Controller.Response
{
    /// <summary>
    /// Marker interface with no members; NkuResponse implements it.
    /// </summary>
    public interface INkuResponse
    {

    }
}
