namespace NkuSelector.Model
{
    /// <summary>
    /// Many-to-many relationship between Ip and Frame
    /// </summary>
    public class IpFrame
    {
        /// <summary>
        /// Ingress protection level id
        /// </summary>
        public int IpId { get; set; }

        /// <summary>
        /// Ingress protection level
        /// </summary>
        public Ip Ip { get; set; }

        /// <summary>
        /// Enclosure id
        /// </summary>
        public int FrameId { get; set; }

        /// <summary>
        /// Enclosure type
        /// </summary>
        public Frame Frame { get; set; }
    }
}
