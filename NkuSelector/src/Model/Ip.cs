namespace NkuSelector.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Ingress protection level
    /// </summary>
    public class Ip
    {
        /// <summary>
        /// Surrogate key
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Ingress protection level
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Many-to-many Frame
        /// </summary>
        public virtual ICollection<IpFrame> IpFrames { get; set; } = new List<IpFrame>();
    }
}
