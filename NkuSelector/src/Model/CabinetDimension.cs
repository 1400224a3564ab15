namespace NkuSelector.Model
{
    ///<summary>
    /// Many-to-many relationship between Cabinet and Dimension
    ///</summary>
    public class CabinetDimension
    {
        /// <summary>
        /// Cabinet id
        /// </summary>
        public int PanelId { get; set; }

        /// <summary>
        /// Cabinet
        /// </summary>
        public Cabinet Panel { get; set; }

        /// <summary>
        /// Dimesion id
        /// </summary>
        public int DimensionId { get; set; }

        /// <summary>
        /// Dimesion of a enclosures
        /// </summary>
        public Dimension Dimension { get; set; }
    }
}
