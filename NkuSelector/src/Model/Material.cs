namespace NkuSelector.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Enclosure material
    /// </summary>
    public class Material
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
        /// Enclosures made of this material
        /// </summary>
        public virtual ICollection<Frame> Frames { get; set; } = new List<Frame>();
    }
}
