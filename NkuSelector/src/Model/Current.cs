namespace NkuSelector.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Nominal current to load 
    /// </summary>
    public class Current
    {
        /// <summary>
        /// Surrogate key 
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nominal current to load 
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Designation for cabinet code
        /// </summary>
        public string Designation { get; set; }

        /// <summary>
        /// Description text 
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Inputs that have this current
        /// </summary>
        public virtual ICollection<Input> Inputs { get; set; } = new List<Input>();

        /// <summary>
        /// Line cabinets that have this current
        /// </summary>
        public virtual ICollection<LineCabinet> LinePanels { get; set; } = new List<LineCabinet>();

        /// <summary>
        /// Sectional cabinets that have this current
        /// </summary>
        public virtual ICollection<SectionalCabinet> SectionalPanels { get; set; } = new List<SectionalCabinet>();
    }
}
