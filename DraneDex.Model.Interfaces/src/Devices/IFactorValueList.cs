using System.Collections.Generic;
using System.Linq;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Parallel lists: Factors[i] belongs to Values[i].
    /// </summary>
    public interface IFactorValueList
    {
        /// <summary>
        /// Factors list.
        /// </summary>
        List<double> Factors { get; set; }
        /// <summary>
        /// Values list.
        /// </summary>
        List<double> Values { get; set; }
        /// <summary>
        /// Name of the device property that holds the rated value.
        /// </summary>
        string RatedValuePropertyName { get; set; }

        /// <summary>
        /// Property of IDevice choosen circuit breaker with ratedValuesList.
        /// </summary>
        double RatedValue { get; set; }

        /// <summary>
        /// Gets maximum factor value from list.
        /// </summary>
        double MaxFactor { get; }

        /// <summary>
        /// Gets maximum value from list.
        /// </summary>
        double MaxValue { get; }

        /// <summary>
        /// Gets minimum factor value from list.
        /// </summary>
        double MinFactor { get; }

        /// <summary>
        /// Gets minimum value from list.
        /// </summary>
        double MinValue { get; }

        /// <summary>
        /// Gets nearest value from list factors.
        /// </summary>
        /// <param name="oldValue">Comparable value.</param>
        /// <returns><see cref="double"/> nearest from list factors.</returns>
        double GerNearestValue(double oldValue);
    }
}
