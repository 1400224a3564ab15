namespace NkuSelector.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Electrical switchboard/distributor output terminal
    /// </summary>
    public class Output
    {
        /// <summary>
        /// Surrogate key
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Rated current of this output terminal, in the same units as Current.Value.
        /// </summary>
        public int CurrentValue { get; set; }

        /// <summary>
        /// Decimal keeps money values exact when summed.
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// Cabinet outputs collection
        /// </summary>
        public virtual ICollection<CabinetOutput> PanelOutputs { get; set; } = new List<CabinetOutput>();
    }
}
