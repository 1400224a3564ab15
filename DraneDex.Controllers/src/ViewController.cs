/*
 * Holds the current view content as a plain settable value with no change notification.
 */
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Controllers
{
    public class ViewController : IViewController
    {
        public ViewContent CurrentViewContent { get; set; }
    }
}
