/*
 * Defines the contract for a configured trip unit. It exposes the ITripUnit it was built from, a
 * set of numeric and on/off settings, and for each numeric setting a same-named IFactorValueList
 * property. SetDefaultProperties is its one operation.
 */
namespace DraneDex.Model.Interfaces.Devices
{
    public interface ITripUnitInstance
    {
        ITripUnit TripUnit { get; }
        double Ii { get; set; }
        double Io { get; set; }
        double Ir { get; set; }
        double Isd { get; set; }
        double TripClass { get; set; }
        double Tr { get; set; }
        double Tsd { get; set; }
        bool I2t { get; set; }
        bool IiDeactivated { get; set; }
        /// <summary>
        /// Each list pairs by name with one numeric setting above, such as IiList with Ii and
        /// TsdList with Tsd; I2t and IiDeactivated have no list.
        /// </summary>
        IFactorValueList IiList { get; set; }
        IFactorValueList IoList { get; set; }
        IFactorValueList IrList { get; set; }
        IFactorValueList IsdList { get; set; }
        IFactorValueList TripClassList { get; set; }
        IFactorValueList TrList { get; set; }
        IFactorValueList TsdList { get; set; }
        /// <summary>
        /// What counts as a default is up to each implementation; the contract only offers this
        /// single reset call.
        /// </summary>
        void SetDefaultProperties();
    }
}
