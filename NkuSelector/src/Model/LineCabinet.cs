namespace NkuSelector.Model
{
    /// <summary>
    /// Activation module or electrical cabinet designed for the passage of a power supply system
    /// </summary>
    public class LineCabinet : Cabinet
    {
        /// <summary>
        /// Nominal current to load 
        /// </summary>
        public virtual Current Current { get; set; }

        /// <summary>
        /// Nominal current to load id
        /// </summary>
        public int? CurrentId { get; set; }
    }
}
