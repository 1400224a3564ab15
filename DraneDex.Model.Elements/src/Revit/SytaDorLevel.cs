using System;
using System.Collections.Generic;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Revit
{
    /// <summary>
    /// Building level. Levels count as equal when their elevations differ by no more than
    /// ElevationTolerance; one id with two elevations is an error in the data.
    /// </summary>
    public class SytaDorLevel : Element, ILevel
    {
        private const double ElevationTolerance = 0.1;

        public SytaDorLevel(int id, double elevation, string name = null) : base(id, name)
        {
            Elevation = elevation;
            Rooms = new List<ISpatialElement>();
            Elements = new List<IElement>();
        }

        public double Elevation { get; set; }

        public List<ISpatialElement> Rooms { get; set; }

        public List<IElement> Elements { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is ILevel level))
                return false;

            var isSameElevation = Math.Abs(Elevation - level.Elevation) <= ElevationTolerance + 1e-9;
            if (Id == level.Id && !isSameElevation)
                throw new Exception($"Level {Id} has two elevations: {Elevation} and {level.Elevation}");

            return isSameElevation;
        }

        public override int GetHashCode() => Math.Round(Elevation / ElevationTolerance).GetHashCode();
    }
}
