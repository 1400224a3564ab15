/*
 * Describes an electrical device's ratings and pole setup, exposing interface-typed views over
 * virtual Db-prefixed properties that hold the concrete objects. The phase count and the three
 * compatibility flags all come from the pole name in DbPoles, each through its own switch. A new
 * pole name must therefore be added to every switch that should recognise it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Devices
{
    public abstract class AbstractElectricalDevice : Device, IElectricalDevice, ICabinetDevice
    {
        //..............................................................................
        // Electrical Specification
        //
        public double BreakingCapacity { get; set; }
        public double RatedCurrent { get; set; }
        public double RatedVoltage { get; set; }

        public IDeviceSize DeviceSize => DbDeviceSize;
        public virtual DeviceSize DbDeviceSize { get; set; }

        /// <summary>
        /// The setter casts to the concrete Poles type, so assigning any other IPoles
        /// implementation throws InvalidCastException.
        /// </summary>
        public IPoles Poles { get => DbPoles; set => DbPoles = (Poles)value; }
        public virtual Poles DbPoles { get; set; }

        /// <summary>
        /// Each read builds a new list from DbPolesList, so adding to or removing from the result
        /// leaves the stored poles unchanged; MountingLocations below works the same way.
        /// </summary>
        public List<IPoles> PolesList => DbPolesList.OfType<IPoles>().ToList();
        public virtual List<Poles> DbPolesList { get; set; }

        public List<IMountingLocation> MountingLocations => DbMountingLocations.OfType<IMountingLocation>().ToList();
        public virtual List<MountingLocation> DbMountingLocations { get; set; }

        public PhasesNumber PhasesNumber
        {
            get
            {
                // Example: "3P2d" gives Two and "4P3d+Nr" gives Three, while a name in none of the
                // cases throws instead of returning a default.
                switch (DbPoles.Name)
                {
                    case "1P":
                    case "1P1d":
                    case "1P+N":
                    case "2P":
                    case "2P1d":
                    case "2P2d":
                        return PhasesNumber.One;
                    case "3P2d":
                        return PhasesNumber.Two;
                    case "3P":
                    case "3P3d":
                    case "3P+N":
                    case "4P":
                    case "4P3d":
                    case "4P3d+Ns":
                    case "4P3d+Nr":
                    case "4P4d":
                        return PhasesNumber.Three;


                    default:
                        throw new ArgumentOutOfRangeException(nameof(DbPoles.Name), DbPoles.Name, new ArgumentOutOfRangeException().Message);
                }
                            
            }
        }

        public bool IsOnePhaseCompatible
        {
            get
            {
                // Accepts exactly the names that PhasesNumber maps to One; an unknown name gives
                // false instead of throwing.
                switch (DbPoles.Name)
                {
                    case "1P":
                    case "1P1d":
                    case "1P+N":
                    case "2P":
                    case "2P1d":
                    case "2P2d":
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsTwoPhasesCompatible
        {
            get
            {
                // These names overlap the other flags: "2P" and "2P2d" are also one-phase
                // compatible and "3P3d" is also three-phase compatible, while "3P2d" is only
                // two-phase compatible.
                switch (DbPoles.Name)                    
                {
                    case "2P":
                    case "2P2d":
                    case "3P2d":
                    case "3P3d":
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsThreePhasesCompatible
        {
            get
            {
                // Accepts exactly the names that PhasesNumber maps to Three.
                switch (DbPoles.Name)
                {
                    case "3P":
                    case "3P3d":
                    case "3P+N":
                    case "4P":
                    case "4P3d":
                    case "4P3d+Ns":
                    case "4P3d+Nr":
                    case "4P4d":
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Virtual so that a subclass can report a current other than its rating.
        /// </summary>
        public virtual double ActualCurrent => RatedCurrent;
    }
}
