/*
 * A product the reader can fill from saved data, which holds only its id and index. Every member
 * is a settable auto-property with no side effects.
 */
using System.Diagnostics.CodeAnalysis;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    [ExcludeFromCodeCoverage]
    public class StubProduct : IProduct
    {
        #region Implementation of IEntity

        public int Id { get; set; }
        public string Name { get; set; }

        #endregion

        #region Implementation of IProduct

        public int Index { get; set; }
        public string Type { get; set; }
        public string PartNr { get; set; }
        public double Packing { get; set; }
        public double Weight { get; set; }
        public double Depth { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public IDevice Device { get; set; }
        public IProductModel ProductModel { get; set; }

        #endregion
    }
}
