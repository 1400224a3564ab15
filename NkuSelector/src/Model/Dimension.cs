namespace NkuSelector.Model
{
    using System.Collections.Generic;

    ///<summary>
    /// Cabinet overall or mounting dimension with a mounting type
    ///</summary>
    public class Dimension
    {
        /// <summary>
        /// Surrogate key 
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Width dimension 
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Height dimension 
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Depth dimension 
        /// </summary>
        public int Depth { get; set; }

        /// <summary>
        /// Mounting type
        /// </summary>
        public virtual MountingType MountingType { get; set; }

        /// <summary>
        /// Mounting type id
        /// </summary>
        public virtual int? MountingTypeId { get; set; }

        /// <summary>
        /// Links between cabinets and this dimension
        /// </summary>
        public virtual ICollection<CabinetDimension> PanelDimensions { get; set; } = new List<CabinetDimension>();

        /// <summary>
        /// Cabinets with this dimension
        /// </summary>
        public virtual ICollection<Cabinet> Panels { get; set; } = new List<Cabinet>();
    }
}
