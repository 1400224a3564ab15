namespace NkuSelector.Model
{
    /// <summary>
    /// Where the sectional switch of a switchboard is connected
    /// </summary>
    public class SectionsRelation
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
    }
}
