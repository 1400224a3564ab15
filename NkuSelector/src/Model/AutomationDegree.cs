namespace NkuSelector.Model
{
    /// <summary>
    /// Automation degree of a switchboard/distributor
    /// </summary>
    public class AutomationDegree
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
