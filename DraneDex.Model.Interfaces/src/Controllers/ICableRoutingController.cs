/*
 * Cable routing contract: a settable list of service type names and two operations that take no
 * arguments.
 */
namespace DraneDex.Model.Interfaces.Controllers
{
    using System.Collections.Generic;

    public interface ICableRoutingController
    {
        List<string> ServiceTypes { get; set; }

        void CalculateAll();

        void AllServiceTypes();
    }
}
