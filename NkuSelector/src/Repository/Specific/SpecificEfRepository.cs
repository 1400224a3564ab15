/*
 * Provides one repository per entity type, each passing the NkuContext to BaseEfRepository, which
 * takes the matching DbSet from it through Set<T>() in its constructor. Most classes add nothing
 * to the inherited GetAll and GetById. The Ip, InletCabinet, SectionalCabinet and LineCabinet
 * repositories also implement IEntityWithDependentEntities and add queries that eager-load related
 * rows through Include. For many-to-many links, Include goes through the link entity: the link
 * collection first, then Select to its target.
 */
namespace NkuSelector.Repository.Specific
{
    using NkuSelector.Context;
    using NkuSelector.Model;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    public class AutomationDegreeRepository : BaseEfRepository<AutomationDegree>, IAutomationDegreeRepository
    {
        public AutomationDegreeRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class CurrentRepository : BaseEfRepository<Current>, ICurrentRepository
    {
        public CurrentRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class DimensionRepository : BaseEfRepository<Dimension>, IDimensionRepository
    {
        public DimensionRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class FrameRepository : BaseEfRepository<Frame>, IFrameRepository
    {
        public FrameRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class InputConnectionTypeRepository : BaseEfRepository<InputConnectionType>, IInputConnectionTypeRepository
    {
        public InputConnectionTypeRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class InputRepository : BaseEfRepository<Input>, IInputRepository
    {
        public InputRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class InputsNumberRepository : BaseEfRepository<InputsNumber>, IInputsNumberRepository
    {
        public InputsNumberRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class IpRepository : BaseEfRepository<Model.Ip>, IIpRepository, Common.IEntityWithDependentEntities<Model.Ip>
    {
        public IpRepository(NkuContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// Returns every Ip with its IpFrame link rows and each link's Frame loaded in the same
        /// query.
        /// </summary>
        public IEnumerable<Ip> GetAllEntitiesWithSubEntities()
        {
            // ToList runs the query at once, so the caller gets a filled list rather than a
            // deferred query over the context.
            return DbSet.Include(p => p.IpFrames.Select(x => x.Frame)).ToList();
        }
    }

    public class MaterialRepository : BaseEfRepository<Material>, IMaterialRepository
    {
        public MaterialRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class MountingTypeRepository : BaseEfRepository<MountingType>, IMountingTypeRepository
    {
        public MountingTypeRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class OutputRepository : BaseEfRepository<Output>, IOutputRepository
    {
        public OutputRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class PanelDimensionRepository : BaseEfRepository<CabinetDimension>, IPanelDimensionRepository
    {
        public PanelDimensionRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class PanelOutputRepository : BaseEfRepository<CabinetOutput>, IPanelOutputRepository
    {
        public PanelOutputRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class InletCabinetRepository : BaseEfRepository<InletCabinet>, IInletCabinetRepository, Common.IEntityWithDependentEntities<InletCabinet>
    {
        public InletCabinetRepository(NkuContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// Loads every inlet cabinet with its dimension links plus each Dimension, and its output
        /// links plus each Output. Input is not in this include list.
        /// </summary>
        public IEnumerable<InletCabinet> GetAllEntitiesWithSubEntities()
        {
            return DbSet.Include(p => p.PanelDimensions.Select(x => x.Dimension))
                .Include(p => p.PanelOutputs.Select(x => x.Output)).ToList();
        }

        /// <summary>
        /// Looks up a cabinet by its code in Label, loading Input and the dimensions but not the
        /// outputs.
        /// </summary>
        public InletCabinet GetCabinetByLabel(string label)
        {
            // FirstOrDefault returns null when no cabinet has the label. If several share it,
            // which one comes back is not fixed, because the query has no OrderBy.
            return DbSet.Include(p => p.Input)
                .Include(p => p.PanelDimensions.Select(x => x.Dimension))
                .FirstOrDefault(x => x.Label == label);
        }
    }

    public class PanelTypeRepository : BaseEfRepository<PanelType>, IPanelTypeRepository
    {
        public PanelTypeRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }

    public class SectionalCabinetRepository : BaseEfRepository<SectionalCabinet>, ISectionalCabinetRepository, Common.IEntityWithDependentEntities<SectionalCabinet>
    {
        public SectionalCabinetRepository(NkuContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// Same loading as the inlet version, with the cabinet's Current included as well.
        /// </summary>
        public IEnumerable<SectionalCabinet> GetAllEntitiesWithSubEntities()
        {
            return DbSet.Include(p => p.Current).Include(p => p.PanelDimensions.Select(x => x.Dimension))
                .Include(p => p.PanelOutputs.Select(x => x.Output)).ToList();
        }

        /// <summary>
        /// Loads Current and dimensions for the matching label; outputs are left out. Returns null
        /// when nothing matches.
        /// </summary>
        public SectionalCabinet GetCabinetByLabel(string label)
        {
            return DbSet.Include(p => p.Current).Include(p => p.PanelDimensions.Select(x => x.Dimension))
                .FirstOrDefault(p => p.Label == label);
        }
    }

    public class LineCabinetRepository : BaseEfRepository<LineCabinet>, ILineCabinetRepository, Common.IEntityWithDependentEntities<LineCabinet>
    {
        public LineCabinetRepository(NkuContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// Loads all line cabinets with Current, dimension links with their Dimension, and output
        /// links with their Output.
        /// </summary>
        public IEnumerable<LineCabinet> GetAllEntitiesWithSubEntities()
        {
            return DbSet
                .Include(p => p.Current)
                .Include(p => p.PanelDimensions.Select(x => x.Dimension))
                .Include(p => p.PanelOutputs.Select(x => x.Output)).ToList();
        }

        /// <summary>
        /// Like the sectional lookup: loads Current and dimensions but not outputs, and returns
        /// null when no Label equals the argument.
        /// </summary>
        public LineCabinet GetCabinetByLabel(string label)
        {
            return DbSet
                .Include(p => p.Current)
                .Include(p => p.PanelDimensions.Select(x => x.Dimension))
                .FirstOrDefault(x => x.Label == label);
        }
    }

    public class SectionsRelationRepository : BaseEfRepository<SectionsRelation>, ISectionsRelationRepository
    {
        public SectionsRelationRepository(NkuContext dbContext) : base(dbContext)
        {
        }
    }
}
