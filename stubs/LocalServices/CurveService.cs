/*
 * Local stand-in for the trip-curve service that 009's CurveClient calls (served by LocalServer):
 * computes each requested breaker's tripping band from the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    /// <summary>
    /// Computes the time-current tripping band of each requested breaker from its rating, curve or
    /// trip-unit settings (standard bands: IEC 60898-1 for curve breakers A, B, C, D, K, Z, MA;
    /// long-time, short-time and instantaneous protection of IEC 60947-2 trip units). Each band is
    /// one closed outline of (current A, time s) points: the slowest-trip edge by rising current,
    /// then the fastest-trip edge back.
    /// </summary>
    public static class CurveService
    {
        /// <summary>Top of the time axis: an edge starts here at its lowest tripping current.</summary>
        private const double TopTime = 10000;
        private const int SamplesPerEdge = 40;

        /// <summary>Instantaneous band (multiples of In) of each curve letter.</summary>
        private static readonly Dictionary<string, (double Low, double High)> MagneticBands =
            new Dictionary<string, (double, double)>(StringComparer.OrdinalIgnoreCase)
            {
                ["A"] = (2, 3), ["B"] = (3, 5), ["C"] = (5, 10), ["D"] = (10, 20),
                ["K"] = (8, 14), ["Z"] = (2, 3), ["MA"] = (12, 14)
            };

        public static object GetCurves(JObject request)
        {
            var results = new List<object>();
            foreach (var cb in request["cbs"]?.Children<JObject>() ?? Enumerable.Empty<JObject>())
                results.Add(GetCurve(cb));
            return new { GetCurvesResult = results };
        }

        private static object GetCurve(JObject cb)
        {
            var settings = cb["Settings"] as JObject ?? new JObject();
            var ir = Value(settings, "ThermalILongThreshold");
            var designation = (string)cb["ProtectionDesignation"] ?? string.Empty;
            var rating = Value(cb, "Rating") > 0 ? Value(cb, "Rating") : Value(cb, "ProtectionRating");

            List<(double I, double T)> points;
            object resultSettings;
            if (ir > 0)
            {
                points = TripUnitBand(ir, Value(settings, "ThermalTLongDelay"), Value(settings, "MagneticIShortThreshold"),
                    Value(settings, "MagneticTShortDelay"), (bool?)settings["MagneticI2T"] == true,
                    Value(settings, "InstantaneousIInstantaneousThreshold"));
                resultSettings = new JObject
                {
                    ["__type"] = "TripUnitSettings",
                    ["ThermalILongThreshold"] = Setting(ir),
                    ["ThermalTLongDelay"] = Setting(Value(settings, "ThermalTLongDelay")),
                    ["MagneticIShortThreshold"] = Setting(Value(settings, "MagneticIShortThreshold")),
                    ["MagneticTShortDelay"] = Setting(Value(settings, "MagneticTShortDelay")),
                    ["InstantaneousIInstantaneousThreshold"] = Setting(Value(settings, "InstantaneousIInstantaneousThreshold"))
                };
            }
            else
            {
                points = MagneticBands.TryGetValue(designation, out var band) && rating > 0
                    ? CurveBand(rating, band.Low, band.High, designation.ToUpperInvariant())
                    : new List<(double, double)>();
                resultSettings = new JObject { ["__type"] = "CurveSettings" };
            }

            return new
            {
                ECatUrl = (string)null,
                Id = (int?)cb["Id"] ?? 0,
                Limits = new
                {
                    NoInfinityMinX = points.Count > 0 ? (int)Math.Floor(points.Min(p => p.I)) : 0,
                    NoInfinityMaxX = points.Count > 0 ? (int)Math.Ceiling(points.Max(p => p.I)) : 0,
                    NoInfinityMinY = points.Count > 0 ? (int)Math.Floor(points.Min(p => p.T)) : 0,
                    NoInfinityMaxY = points.Count > 0 ? (int)Math.Ceiling(points.Max(p => p.T)) : 0
                },
                Points = points.Select(p => new { X = p.I, Y = p.T }),
                Settings = resultSettings,
                Type = $"{designation} {(string)cb["Poles"]}".Trim()
            };
        }

        /// <summary>
        /// Curve breaker of rated current In. Thermal: no trip within 1 h at 1.13 In (1.05 In for
        /// K and Z), trip within 1 h (2 h above 63 A) at 1.45 In (1.2 In), and at 2.55 In between
        /// 1 s and 60 s (120 s above 32 A); log-log straight between these points. Magnetic: no
        /// instantaneous trip below the band's low multiple, trip within 0.1 s from its high one.
        /// </summary>
        private static List<(double, double)> CurveBand(double ratedCurrent, double low, double high, string curve)
        {
            var hasThermal = curve != "MA";
            var kz = curve == "K" || curve == "Z";
            var nonTrip = kz ? 1.05 : 1.13;
            var trip = kz ? 1.2 : 1.45;
            var tripTime = ratedCurrent > 63 ? 7200 : 3600;
            var fastTime = ratedCurrent > 32 ? 120 : 60;
            Func<double, double> slowest = m => m < high
                ? (hasThermal ? Math.Max(LogLine(m, trip, tripTime, 2.55, fastTime), 0.1) : TopTime)
                : 0.02;
            Func<double, double> fastest = m => m < low
                ? (hasThermal ? Math.Max(LogLine(m, nonTrip, 3600, 2.55, 1), 0.1) : TopTime)
                : 0.005;
            var end = 2 * high;
            var upper = Edge(slowest, hasThermal ? trip : high, end, high);
            var lower = Edge(fastest, hasThermal ? nonTrip : low, end, low);
            return Outline(upper, lower, ratedCurrent);
        }

        /// <summary>
        /// Trip unit with long-time Ir (A) and tr (s at 6 Ir, I²t), short-time Isd (A, ±10 %) and
        /// tsd (s, with I²t below 10 Ir when on), instantaneous Ii (A, ±10 %). Long time trips
        /// between 1.05 and 1.2 Ir, the fastest edge 20 % below tr. Zero settings leave their
        /// protection out.
        /// </summary>
        private static List<(double, double)> TripUnitBand(double ir, double tr, double isd, double tsd, bool i2t, double ii)
        {
            var longTime = tr > 0 ? tr : 1;
            var shortTime = tsd > 0 ? tsd : 0.02;
            Func<double, double, double, double, double, double> time = (i, longFactor, isdLimit, iiLimit, breakTime) =>
            {
                if (ii > 0 && i >= iiLimit) return breakTime;
                if (isd > 0 && i >= isdLimit)
                    return Math.Max(i2t && i < 10 * ir ? shortTime * Math.Pow(10 * ir / i, 2) : shortTime, shortTime) * longFactor + breakTime;
                return Math.Min(longTime * 36 / Math.Pow(i / ir, 2) * longFactor, TopTime);
            };
            var jumpsUpper = new List<double>();
            var jumpsLower = new List<double>();
            if (isd > 0) { jumpsUpper.Add(1.1 * isd); jumpsLower.Add(0.9 * isd); }
            if (ii > 0) { jumpsUpper.Add(1.1 * ii); jumpsLower.Add(0.9 * ii); }
            var end = 2 * Math.Max(Math.Max(isd, ii), 10 * ir);
            var upper = Edge(i => time(i, 1, 1.1 * isd, 1.1 * ii, 0.05), 1.2 * ir, end, jumpsUpper.ToArray());
            var lower = Edge(i => time(i, 0.8, 0.9 * isd, 0.9 * ii, 0.01), 1.05 * ir, end, jumpsLower.ToArray());
            return Outline(upper, lower, 1);
        }

        /// <summary>
        /// Points of one edge from start (rising from the top of the axis) to end; each jump is a
        /// vertical step (the time just below and at the jump current).
        /// </summary>
        private static List<(double X, double T)> Edge(Func<double, double> time, double start, double end, params double[] jumps)
        {
            var xs = Enumerable.Range(0, SamplesPerEdge + 1)
                .Select(k => start * Math.Pow(end / start, (double)k / SamplesPerEdge))
                .Where(x => jumps.All(j => Math.Abs(x - j) > 1e-9))
                .Concat(jumps.Where(j => j >= start && j < end))
                .OrderBy(x => x);
            var points = new List<(double, double)> { (start, TopTime) };
            foreach (var x in xs)
            {
                if (jumps.Contains(x)) points.Add((x, time(x * (1 - 1e-9))));
                points.Add((x, time(x)));
            }
            return points;
        }

        private static List<(double I, double T)> Outline(List<(double X, double T)> upper, List<(double X, double T)> lower, double scale)
        {
            lower.Reverse();
            return upper.Concat(lower).Select(p => (Math.Round(p.X * scale, 3), Math.Round(p.T, 4))).ToList();
        }

        /// <summary>Time at multiple m on the log-log line through (m1, t1) and (m2, t2).</summary>
        private static double LogLine(double m, double m1, double t1, double m2, double t2) =>
            t1 * Math.Pow(m / m1, Math.Log(t2 / t1) / Math.Log(m2 / m1));

        private static double Value(JObject o, string name) => o[name]?.Type is JTokenType.Float or JTokenType.Integer ? (double)o[name] : 0;

        private static JObject Setting(double value) => new JObject
        {
            ["IsApplicable"] = value > 0,
            ["CurrentIndex"] = 0,
            ["Values"] = new JArray(value),
            ["DisplayedValues"] = new JArray(value)
        };
    }
}
