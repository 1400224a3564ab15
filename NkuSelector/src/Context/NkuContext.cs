/*
 * Entity Framework context for the cabinet catalogue, with one DbSet per model table. The static
 * constructor registers NkuDbInitializer once per process, before any instance exists. Each
 * instance opens the connection string held in NkuSchemeSetting, so that value has to be set
 * before the first context is created. When Entity Framework first builds the model,
 * OnModelCreating adds the mapping configuration classes, and that model is then shared by later
 * instances.
 */
using System.Data.Entity;
using NkuSelector.Context.ContextConfiguration;
using NkuSelector.Context.Configurations;
using NkuSelector.Context.Initializer;
using NkuSelector.Model;

namespace NkuSelector.Context
{
    /// <summary>
    /// Points Entity Framework at NkuConfiguration for code-based settings such as the provider,
    /// instead of reading them from the application config file.
    /// </summary>
    [DbConfigurationType(typeof(NkuConfiguration))]
    public class NkuContext : DbContext
    {
        public DbSet<AutomationDegree> AutomationDegrees { get; set; }
        public DbSet<Dimension> Dimensions { get; set; }
        public DbSet<Frame> Frames { get; set; }
        /// <summary>
        /// The set keeps the name PanelDimensions although its entity type is CabinetDimension;
        /// queries go through this property name.
        /// </summary>
        public DbSet<CabinetDimension> PanelDimensions { get; set; }
        public DbSet<Cabinet> Cabinets { get; set; }
        public DbSet<InletCabinet> InletCabinets { get; set; }
        public DbSet<LineCabinet> LineCabinets { get; set; }
        public DbSet<CabinetOutput> CabinetOutputs { get; set; }
        public DbSet<Input> Inputs { get; set; }
        public DbSet<InputConnectionType> InputConnectionTypes { get; set; }
        public DbSet<InputsNumber> InputsNumbers { get; set; }
        public DbSet<Output> Outputs { get; set; }
        public DbSet<SectionalCabinet> SectionalCabinets { get; set; }
        public DbSet<SectionsRelation> SectionsRelations { get; set; }
        public DbSet<MountingType> MountingType { get; set; }
        public DbSet<Ip> Ips { get; set; }
        public DbSet<Material> Materials { get; set; }
        public DbSet<IpFrame> IpFrames { get; set; }
        public DbSet<PanelType> PanelTypes { get; set; }
        public DbSet<Current> Currents { get; set; }

        /// <summary>
        /// The catalogue is built from code the first time the database is used in the process.
        /// </summary>
        static NkuContext()
        {
            // SetInitializer is keyed by context type, so running it in the static constructor
            // registers it exactly once, and before any instance exists.
            Database.SetInitializer(new NkuDbInitializer());
        }

        /// <summary>
        /// Reading ConnectionString throws NullReferenceException while it is unset, so
        /// constructing a context fails until a value has been assigned.
        /// </summary>
        public NkuContext() : base(NkuSchemeSetting.ConnectionString)
        { }

        /// <summary>
        /// Entity Framework runs this once per context type per AppDomain and caches the resulting
        /// model. A change to the configurations list therefore applies to every instance.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new AutomationDegreeConfiguration());
            modelBuilder.Configurations.Add(new DimensionConfiguration());
            modelBuilder.Configurations.Add(new FrameConfiguration());
            modelBuilder.Configurations.Add(new InputConfiguration());
            modelBuilder.Configurations.Add(new InputConnectionTypeConfiguration());
            modelBuilder.Configurations.Add(new LineCabinetConfiguration());
            modelBuilder.Configurations.Add(new OutputConfiguration());
            modelBuilder.Configurations.Add(new CabinetConfiguration());
            modelBuilder.Configurations.Add(new CabinetOutputConfiguration());
            modelBuilder.Configurations.Add(new CabinetDimensionConfiguration());
            modelBuilder.Configurations.Add(new SectionalCabinetConfiguration());
            modelBuilder.Configurations.Add(new InletCabinetConfiguration());
            modelBuilder.Configurations.Add(new SectionsRelationConfiguration());
            modelBuilder.Configurations.Add(new IpFrameConfiguration());
            modelBuilder.Configurations.Add(new IpConfiguration());
            modelBuilder.Configurations.Add(new MaterialConfiguration());
            modelBuilder.Configurations.Add(new MountingTypeConfiguration());
            modelBuilder.Configurations.Add(new PanelTypeConfiguration());
            modelBuilder.Configurations.Add(new CurrentConfiguration());
        }
    }
}
