namespace NkuSelector.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Mounting type of a dimension
    /// </summary>
    public class MountingType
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
        /// Dimensions with this mounting type
        /// </summary>
        public virtual ICollection<Dimension> Dimensions { get; set; } = new List<Dimension>();
    }
}
