namespace NkuSelector.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Type of a switchboard/distributor
    /// </summary>
    public class PanelType
    {
        /// <summary>
        /// Surrogate key
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description text
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Cabinets of this type
        /// </summary>
        public virtual ICollection<Cabinet> Panels { get; set; } = new List<Cabinet>();
    }
}
