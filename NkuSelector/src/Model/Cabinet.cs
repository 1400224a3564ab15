using System.Collections.Generic;

namespace NkuSelector.Model
{
    /// <summary>
    /// Activation module or electrical cabinet
    /// </summary>
    public abstract class Cabinet
    {
        /// <summary>
        /// Surrogate key
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Automation degree
        /// </summary>
        public virtual AutomationDegree AutomationDegree { get; set; }

        /// <summary>
        /// Enclosure id
        /// </summary>
        public int FrameId { get; set; }

        /// <summary>
        /// Enclosure type
        /// </summary>
        public virtual Frame Frame { get; set; }

        /// <summary>
        /// Cabinet code
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Number of DIN rail units
        /// </summary>
        public int? ActiRailNumber { get; set; }

        /// <summary>
        /// Number of modules per one DIN rail unit
        /// </summary>
        public int? ModulesAmountPerRail { get; set; }

        /// <summary>
        /// Total number of modules on all DIN rails
        /// </summary>
        public virtual int ActiModulesNumber => ActiRailNumber.GetValueOrDefault() * ModulesAmountPerRail.GetValueOrDefault();

        /// <summary>
        /// Cable bay dimension
        /// </summary>
        public virtual Dimension CableBayDimension { get; set; }

        /// <summary>
        /// Cable bay dimension id
        /// </summary>
        public int? CableBayDimensionId { get; set; }

        /// <summary>
        /// Panel type
        /// </summary>
        public virtual PanelType PanelType { get; set; }

        /// <summary>
        /// Panel type id
        /// </summary>
        public int PanelTypeId { get; set; }

        /// <summary>
        /// Output terminal collection
        /// </summary>
        public virtual ICollection<CabinetOutput> PanelOutputs { get; set; } = new List<CabinetOutput>();

        /// <summary>
        /// Dimention collection
        /// </summary>
        public virtual ICollection<CabinetDimension> PanelDimensions { get; set; } = new List<CabinetDimension>();
    }
}
