namespace NkuSelector.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Input terminal of switchboard/distributor
    /// </summary>
    public class Input
    {
        /// <summary>
        /// Surrogate key
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nominal current to load 
        /// </summary>
        public virtual Current Current { get; set; }

        /// <summary>
        /// Nominal current to load id
        /// </summary>
        public int? CurrentId { get; set; }

        /// <summary>
        /// Connection type
        /// </summary>
        public InputConnectionType InputConnectionType { get; set; }

        /// <summary>
        /// Number of input terminal
        /// </summary>
        public InputsNumber InputsNumber { get; set; }

        /// <summary>
        /// Sectional cabinets that have this input terminal
        /// </summary>
        public virtual ICollection<SectionalCabinet> SectionalPanels { get; set; } = new List<SectionalCabinet>();

        /// <summary>
        /// Inlet cabinets that have this input terminal
        /// </summary>
        public virtual ICollection<InletCabinet> InletPanels { get; set; } = new List<InletCabinet>();
    }
}
