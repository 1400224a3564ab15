/*
 * A size the reader can fill from saved data: the four sides are plain auto-properties, and the
 * feet values, which are not saved, stay 0.
 */
using System.Diagnostics.CodeAnalysis;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    [ExcludeFromCodeCoverage]
    public class StubSize : ISize
    {
        #region Implementation of ISize

        public double Bottom { get; set; }
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double BottomFeet { get; set; }
        public double LeftFeet { get; set; }
        public double RightFeet { get; set; }
        public double TopFeet { get; set; }

        #endregion
    }
}
