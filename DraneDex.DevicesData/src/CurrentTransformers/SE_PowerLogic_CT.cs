using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CurrentTransformers
{
    /// <summary>
    /// Трансформаторы тока для системы PowerLogic ION
    /// </summary>
    public class SE_PowerLogic_CT : AbstractProductData
    {
        /// <summary>
        /// Its Id is coded under the current-transformer type, and it lists no compatible types.
        /// </summary>
        public SE_PowerLogic_CT() : base(DeviceType.CurrentTransformer)
        {
        }
    }
}
