namespace NkuSelector.Model
{
    using System;
    using System.Collections.Generic;

    ///<summary>
    /// Type and dimensions of a enclosures
    ///</summary>
    public class Frame
    {
        /// <summary>
        /// Surrogate Key
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Enclosure type
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description text
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Material id
        /// </summary>
        public virtual int? MaterialId { get; set; }

        /// <summary>
        /// Material
        /// </summary>
        public virtual Material Material { get; set; }

        /// <summary>
        /// Cabinets built in this enclosure
        /// </summary>
        public virtual ICollection<Cabinet> Panels { get; set; } = new List<Cabinet>();

        /// <summary>
        /// Many-to-many Ip
        /// </summary>
        public virtual ICollection<IpFrame> IpFrames { get; set; } = new List<IpFrame>();
    }
}
