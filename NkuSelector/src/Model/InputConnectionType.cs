namespace NkuSelector.Model
{
    /// <summary>
    /// Connection type of an input terminal
    /// </summary>
    public class InputConnectionType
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
