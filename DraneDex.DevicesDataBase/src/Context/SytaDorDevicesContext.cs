/*
 * Maps the device catalogue entities to database tables through an Entity Framework 6 context and
 * registers the providers it can run on. The attribute on the context ties it to
 * SytaDorDevicesConfiguration, which makes both SQL Server and SQL Server Compact available.
 * DevicesSchemeSetting supplies the connection string and decides whether the seeding initializer
 * is installed. OnModelCreating adds the fluent configurations when the model is first built, and
 * SaveChanges turns validation failures into an exception whose message lists each error.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Linq;
using DraneDex.DevicesDataBase.Context.Initializer;
using DraneDex.DevicesDataBase.Context.Initializer.Configurations;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context
{
    /// <summary>
    /// Entities context for EntityFramework data models implementations
    /// </summary>
    // EF keeps one configuration per process: the catalogue shares the switchboard context's.
    [DbConfigurationType(typeof(NkuSelector.Context.ContextConfiguration.NkuConfiguration))]
    public class SytaDorDevicesContext : DbContext
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SytaDorDevicesContext" /> class.
        /// </summary>
        public SytaDorDevicesContext()
            : base(DevicesSchemeSetting.ConnectionString)
        {
            // SetInitializer applies to the context type as a whole, not to this instance, so once
            // set it stays in effect for later instances. The initializer runs when the database
            // is first used, not here.
            if (DevicesSchemeSetting.InitializeDatabase)
                Database.SetInitializer(new DevicesInitializer());
        }

        #endregion


        #region SQL Tables Mapping

        public DbSet<AuxiliaryDeviceType> AuxiliaryDeviceTypes { get; set; }
        public DbSet<SeCompactBreakingCapacityCode> BreakingCapacityCodes { get; set; }
        public DbSet<Contacts> Contacts { get; set; }
        public DbSet<Curve> Curves { get; set; }
        public DbSet<Device> Devices { get; set; }
        public DbSet<DeviceSize> DeviceSizes { get; set; }
        public DbSet<EarthLeakageProtectionClass> EarthLeakageProtectionClasses { get; set; }
        public DbSet<Manufacturer> Manufacturers { get; set; }
        public DbSet<Material> Materials { get; set; }
        public DbSet<MountingLocation> MountingLocations { get; set; }
        public DbSet<Poles> Poles { get; set; }
        public DbSet<ProductModel> ProductModels { get; set; }
        public DbSet<Product> Products { get; set; }
        public DbSet<TripUnit> TripUnits { get; set; }
        
        #endregion


        #region Public methods

        /// <summary>
        /// Registers the entity type configurations
        /// </summary>
        /// <param name="modelBuilder"> A defined automatic model builder </param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF6 builds the model once per context type and caches it, so changes to these
            // configurations take effect only in a new application domain.
            modelBuilder.Configurations.Add(new ProductConfiguration());
            modelBuilder.Configurations.Add(new ProductModelConfiguration());
            modelBuilder.Configurations.Add(new AbstractElectricalDeviceConfiguration());
            modelBuilder.Configurations.Add(new CurveCircuitBreakerConfiguration());
        }

        /// <summary>
        /// Save changes overriden method for exception handling
        /// </summary>
        /// <returns> Saved changes </returns>
        public override int SaveChanges()
        {
            // Only entity validation failures are caught and rewritten; any other exception, such
            // as a database update error, propagates unchanged. For two failures, "Name is
            // required" and "Code too long", the rethrown message is the original message followed
            // directly by "The validation errors are: Name is required; Code too long", and
            // EntityValidationErrors is passed on unchanged.
            try
            {
                return base.SaveChanges();
            }
            catch (DbEntityValidationException exception)
            {
                // Retrieve the error messages as a list of strings.
                var errorMessages = exception.EntityValidationErrors
                    .SelectMany(x => x.ValidationErrors)
                    .Select(x => x.ErrorMessage);

                // Join the list to a single string.
                var fullErrorMessage = string.Join("; ", errorMessages);

                // Combine the original exception message with the new one.
                var exceptionMessage = exception.Message + 
                                       "The validation errors are: " + fullErrorMessage;

                // Throw a new DbEntityValidationException with the improved exception message.
                throw new DbEntityValidationException(exceptionMessage, exception.EntityValidationErrors);
            }
        }

        #endregion

    }
    /// <summary>
    /// Enables the SQL-local as provider
    /// </summary>
    public class SytaDorDevicesConfiguration : DbConfiguration
    {
        public SytaDorDevicesConfiguration()
        {
            // Registering the provider services by invariant name lets the connection string's
            // provider select either SQL Server or SQL Server Compact 4.0 without entries in the
            // application configuration file.
            SetProviderServices("System.Data.SqlClient", System.Data.Entity.SqlServer.SqlProviderServices.Instance);
            SetProviderServices("System.Data.SqlServerCe.4.0",
                System.Data.Entity.SqlServerCompact.SqlCeProviderServices.Instance);
            // The Compact provider factory is registered as well, so ADO.NET can create SqlCe
            // connections from the invariant name alone.
            this.SetProviderFactory(
                "System.Data.SqlServerCe.4.0",
                new System.Data.SqlServerCe.SqlCeProviderFactory()
            );
            // A connection string without a provider (the catalogue file beside the add-in) goes
            // to SQL Server Compact.
            SetDefaultConnectionFactory(new SqlCeConnectionFactory("System.Data.SqlServerCe.4.0"));
        }
    }
}
