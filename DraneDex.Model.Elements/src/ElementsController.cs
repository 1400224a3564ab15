using DraneDex.Model.Interfaces.Controllers;

namespace DraneDex.Model.Elements
{
    /// <summary>
    /// Back reference from the model to the running controller hub; set and cleared by
    /// SytaDorController.
    /// </summary>
    public static class ElementsController
    {
        public static ISytaDorController SytaDorController { get; set; }
    }
}
