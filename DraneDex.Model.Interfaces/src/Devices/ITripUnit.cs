/*
 * Trip unit contract with a numeric rating and In; every other setting is held as a string.
 */
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    public interface ITripUnit
    {
        double Rating { get; set; }

        string IrAsString { get; set; }

        string IoAsString { get; set; }

        string IsdAsString { get; set; }

        string IiAsString { get; set; }

        string TripClassAsString { get; set; }

        string TrAsString { get; set; }

        string TsdAsString { get; set; }
        string RatedCurrentsAsString { get; set; }
        string ModelAsString { get; }
        double In { get; }
    }
}
