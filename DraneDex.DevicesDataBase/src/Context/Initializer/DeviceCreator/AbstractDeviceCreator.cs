/*
 * Provides the shared base for creators that turn one Record into one Device entity, together with
 * the reference lookups those creators use. Each single-value lookup reads a named field, checks
 * it with the target type's static ValidName, throws InvalidCastException on a bad name, and
 * otherwise returns the first stored row with that name. GetDeviceSize instead gets or creates its
 * row and saves a new one at once, so a Create call may already write to the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Devices;
using EnumDevice = DraneDex.Model.Interfaces.Enums.Devices.ModuleType;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    public abstract class AbstractDeviceCreator
    {
        /// <summary>
        /// The one context every lookup reads from and GetDeviceSize writes to; it is supplied by
        /// the caller and not disposed here.
        /// </summary>
        protected readonly SytaDorDevicesContext DevicesContext;

        protected AbstractDeviceCreator(SytaDorDevicesContext devicesContext)
        {
            DevicesContext = devicesContext;
        }

        /// <summary>
        /// Each subclass maps the record's named fields onto one concrete device type and fills its
        /// reference properties through the helpers below.
        /// </summary>
        public abstract Device Create(Record record);

        /// <summary>
        /// A name that passes ValidName but has no stored row returns null rather than throwing, so
        /// the built device can carry a null reference.
        /// </summary>
        public AuxiliaryDeviceType GetAuxiliaryDeviceType(Record record)
        {
            var name = record.GetValueAsString("AuxiliaryDeviceType");
            if (!AuxiliaryDeviceType.ValidName(name))
                throw new InvalidCastException(name + " is not valid AuxiliaryDeviceType");
            return DevicesContext.AuxiliaryDeviceTypes.FirstOrDefault(n => n.Name == name);
        }

        public Contacts GetContacts(Record record)
        {
            var name = record.GetValueAsString("Contacts");
            if (!Contacts.ValidName(name))
                throw new InvalidCastException(name + " is not valid Contacts");
            return DevicesContext.Contacts.FirstOrDefault(n => n.Name == name);
        }

        public Curve GetCurve(Record record)
        {
            var name = record.GetValueAsString("Curve");
            if (!Curve.ValidName(name))
                throw new InvalidCastException(name + " is not valid Curve");
            return DevicesContext.Curves.FirstOrDefault(n => n.Name == name);
        }

        public DeviceSize GetDeviceSize(Record record)
        {
            // Parsing ignores case; an empty or unknown module type falls back to Undefined rather than
            // failing.
            var moduleType =
                Enum.TryParse(record.GetValueAsString("ModuleType"), true, out EnumDevice deviceType)
                    ? deviceType
                    : EnumDevice.Undefined;

            var numberOfModules = record.GetValueAsInt("NumberModules");
            // A missing or zero count is stored as one module: an absent field reads as 0 through
            // Record and becomes 1.
            if (numberOfModules == 0) numberOfModules = 1;

            // Searches on the (module type index, module count) pair; e.g. an unparsed type with a
            // missing count searches for Undefined with 1 module and creates that row if absent.
            return DevicesContext.DeviceSizes.FirstOrDefault(n =>
                       n.ModuleTypeIndex == (int)moduleType && n.NumberModules == numberOfModules)
                   ?? CreateDeviceSize(moduleType, numberOfModules);
        }

        private DeviceSize CreateDeviceSize(EnumDevice moduleType, int numberOfModules)
        {
            var deviceSize = new DeviceSize
            {
                ModuleTypeIndex = (int)moduleType,
                NumberModules = numberOfModules
            };
            // Saving at once puts the new row in the store, so the next record with the same pair
            // finds it through the query above instead of adding a second row.
            DevicesContext.DeviceSizes.Add(deviceSize);
            DevicesContext.SaveChanges();

            return deviceSize;
        }

        public EarthLeakageProtectionClass GetEarthLeakageProtectionClass(Record record)
        {
            var earthLeakageProtectionClassName = record.GetValueAsString("EarthLeakageProtectionClass");
            if (!EarthLeakageProtectionClass.ValidName(earthLeakageProtectionClassName))
                throw new InvalidCastException(
                    earthLeakageProtectionClassName + " is not valid EarthLeakageProtectionClass");
            return DevicesContext.EarthLeakageProtectionClasses.FirstOrDefault(n =>
                n.Name == earthLeakageProtectionClassName);
        }

        /// <summary>
        /// Unlike the other lookups, takes the name from the caller and matches it against
        /// ShortName, not Name.
        /// </summary>
        public Material GetMaterial(string materialShortName)
        {
            if (!Material.ValidName(materialShortName))
                throw new InvalidCastException(materialShortName + " is not valid Material");
            return DevicesContext.Materials.FirstOrDefault(n => n.ShortName == materialShortName);
        }

        public List<MountingLocation> GetMountingLocations(Record record)
        {
            string pole = record.GetValueAsString("MountingLocations");
            // Splits the comma-separated field and trims each entry, e.g. "A, B" gives "A" and
            // "B"; order and duplicates carry into the result.
            List<string> list = pole.Split(',')
                .Select(n => n.Trim()).ToList();

            var res = new List<MountingLocation>();
            foreach (var name in list)
            {
                if (!MountingLocation.ValidName(name))
                    throw new InvalidCastException(name + " is not valid MountingLocation");
                // First throws InvalidOperationException when a valid name has no stored row,
                // unlike the single-value lookups, which return null.
                res.Add(DevicesContext.MountingLocations.First(n => n.Name == name));
            }

            return res;
        }

        public Poles GetPoles(Record record)
        {
            var name = record.GetValueAsString("Poles");
            if (!Poles.ValidName(name))
                throw new InvalidCastException(name + " is not valid Poles");
            return DevicesContext.Poles.FirstOrDefault(n => n.Name == name);
        }

        public List<Poles> GetPolesList(Record record)
        {
            string pole = record.GetValueAsString("PolesList");
            // Same parsing as GetMountingLocations, applied to the PolesList field and the Poles
            // rows.
            List<string> list = pole.Split(',')
                .Select(n => n.Trim()).ToList();

            var res = new List<Poles>();
            foreach (var poles in list)
            {
                if (!Poles.ValidName(poles))
                    throw new InvalidCastException(poles + " is not valid Poles");
                res.Add(DevicesContext.Poles.First(n => n.Name == poles));
            }

            return res;
        }
    }
}
