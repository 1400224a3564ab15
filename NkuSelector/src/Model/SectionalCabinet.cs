namespace NkuSelector.Model
{
    /// <summary>
    /// Activation module or electrical cabinet designed for the middle part of a power supply system
    /// </summary>
    public class SectionalCabinet : Cabinet
    {
        /// <summary>
        /// Nominal current to load 
        /// </summary>
        public Current Current { get; set; }

        /// <summary>
        /// Nominal current to load id
        /// </summary>
        public int CurrentId { get; set; }

        /// <summary>
        /// Input terminal id
        /// </summary>
        public int? InputId { get; set; }

        /// <summary>
        /// Input terminal of switchboard/distributor
        /// </summary>
        public virtual Input Input { get; set; }

        /// <summary>
        /// SectionsRelation
        /// </summary>
        public virtual SectionsRelation SectionsRelation { get; set; }
    }
}
