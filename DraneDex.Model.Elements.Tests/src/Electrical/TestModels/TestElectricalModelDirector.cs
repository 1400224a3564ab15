/*
 * Drives a builder through its steps in a fixed order. Building data, panels and loads are created
 * inside a CalculateLock. After the lock is disposed, the controller's calculator computes all
 * loads and then all circuit parameters. Breakers are set last, once those results exist.
 */
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders;
using DraneDex.Helpers.Common;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels
{
    public class TestElectricalModelDirector
    {
        private readonly AbstractElectricalModelBuilder _abstractElectricalModelBuilder;

        public TestElectricalModelDirector(AbstractElectricalModelBuilder abstractElectricalModelBuilder)
        {
            _abstractElectricalModelBuilder = abstractElectricalModelBuilder;
        }

        public void Construct()
        {
            // Static setting, so it also holds for any later code run in the same process.
            StartConfiguration.IsRevitMode = false;
            using (new CalculateLock(false))
            {
                _abstractElectricalModelBuilder.ConstructBuildingData();
                _abstractElectricalModelBuilder.CreatePanels();
                _abstractElectricalModelBuilder.ConnectLoads();
            }

            SytaDorController.ElectricalCalculator.CalculateAllLoads();
            SytaDorController.ElectricalCalculator.CalculateAllCircuitsParameters();
            _abstractElectricalModelBuilder.SetCircuitBreakers();
        }
    }
}
