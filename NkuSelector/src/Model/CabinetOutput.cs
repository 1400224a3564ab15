namespace NkuSelector.Model
{
    /// <summary>
    /// Many-to-many relationship between Panel and Output
    /// </summary>
    public class CabinetOutput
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
        /// Output id
        /// </summary>
        public int OutputId { get; set; }

        /// <summary>
        /// Output
        /// </summary>
        public Output Output { get; set; }
    }
}
