namespace NkuSelector.Model
{
    /// <summary>
    /// Number of input terminals and how they are switched
    /// </summary>
    public class InputsNumber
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
