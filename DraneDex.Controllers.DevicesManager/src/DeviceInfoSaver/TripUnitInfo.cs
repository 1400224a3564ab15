/*
 * Copies a trip unit's nine settings into a serializable object, which becomes a circuit breaker's
 * "TU" entry. Numeric settings are written only when above zero and flags only when true, so a
 * unit left entirely at defaults serializes as an empty object. On load the omitted values come
 * back as 0 or false, and DeviceToJsonConverter writes them onto the target trip unit. For
 * example, Tsd = -1 is dropped and reloads as 0.
 */
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Controllers.DevicesManager.DeviceInfoSaver
{
    public class TripUnitInfo
    {
        public double Ii { get; set; }

        public double Io { get; set; }

        public double Ir { get; set; }

        public double Isd { get; set; }

        /// <summary>
        /// TripClass and IiDeactivated get short keys; the other properties serialize under their
        /// own names.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TC")]
        public double TripClass { get; set; }

        public double Tr { get; set; }

        public double Tsd { get; set; }

        public bool I2t { get; set; }

        [Newtonsoft.Json.JsonProperty("IiD")]
        public bool IiDeactivated { get; set; }

        public bool ShouldSerializeIi() => Ii > 0.0;

        public bool ShouldSerializeIo() => Io > 0.0;

        public bool ShouldSerializeIr() => Ir > 0.0;

        public bool ShouldSerializeIsd() => Isd > 0.0;

        public bool ShouldSerializeTripClass() => TripClass > 0.0;

        public bool ShouldSerializeTr() => Tr > 0.0;

        public bool ShouldSerializeTsd() => Tsd > 0.0;

        public bool ShouldSerializeI2t() => I2t;

        public bool ShouldSerializeIiDeactivated() => IiDeactivated;

        public static TripUnitInfo Create(ITripUnitInstance tripUnitInstance)
        {
            // A missing trip unit yields null, which the breaker's ShouldSerializeTripUnitInfo
            // omits.
            if (tripUnitInstance == null) return null;

            return new TripUnitInfo
            {
                Ii = tripUnitInstance.Ii,
                Io = tripUnitInstance.Io,
                Ir = tripUnitInstance.Ir,
                Isd = tripUnitInstance.Isd,
                TripClass = tripUnitInstance.TripClass,
                Tr = tripUnitInstance.Tr,
                Tsd = tripUnitInstance.Tsd,
                I2t = tripUnitInstance.I2t,
                IiDeactivated = tripUnitInstance.IiDeactivated
            };
        }
    }
}
