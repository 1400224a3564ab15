/*
 * Concrete builder whose four build-step overrides all have empty bodies, so it adds no building
 * data, panels, loads or breakers of its own.
 */
namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders
{
    public class DefaultModelBuilder : AbstractElectricalModelBuilder
    {
        internal override void ConstructBuildingData()
        {
        }

        internal override void CreatePanels()
        {
        }

        internal override void ConnectLoads()
        {
        }

        internal override void SetCircuitBreakers()
        {
        }
    }
}
