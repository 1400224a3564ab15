/*
 * Supplies three ready-made group panels for tests. Each panel uses the caller's name and the
 * inherited Id and Point, and its load groups are passed to the inherited ConnectLoads with one
 * caller-chosen classification and power factor (0.6 unless given). All four builder overrides are
 * empty, so the class is used through its static methods; run through a director it adds nothing
 * of its own.
 */
using System.Collections.Generic;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels
{
    public class TestGroupPanels : AbstractElectricalModelBuilder
    {
        public static IElectricalPanel TestGroupPanel3(string name, ILoadClassification loadClassification,
            double powerFactor = 0.6)
        {
            // Three-phase panel with six groups. The 3-pole groups are five 500s and one 2400,
            // 4900 in all. The 1-pole groups are five 400s, five 300s, five 200s and six 100s,
            // 5100 in all. That makes 10000 over 27 loads.
            var groupPanelSys1 = ElectricalElementCreator.Create3phPowerPanel(
                    Id,
                    name,
                    Point,
                    230);

            ConnectLoads(groupPanelSys1,
                new List<(int polesNumber, List<double> loads,
                    ILoadClassification loadClassification, double powerFactor)>
                {
                    (3, new List<double> {500, 500, 500, 500, 500}, loadClassification,
                        powerFactor),
                    (3, new List<double> {2400}, loadClassification, powerFactor),
                    (1, new List<double> {400, 400, 400, 400, 400}, loadClassification, powerFactor),
                    (1, new List<double> {300, 300, 300, 300, 300}, loadClassification, powerFactor),
                    (1, new List<double> {200, 200, 200, 200, 200}, loadClassification, powerFactor),
                    (1, new List<double> {100, 100, 100, 100, 100, 100}, loadClassification,
                        powerFactor)
                });
            return groupPanelSys1;
        }

        public static IElectricalPanel TestGroupPanel2(string name, ILoadClassification loadClassification,
            double powerFactor = 0.6)
        {
            // Three-phase panel with only 2-pole groups: five 400s and five 300s, 3500 over ten
            // loads.
            var groupPanelSys1 = ElectricalElementCreator.Create3phPowerPanel(
                    Id,
                    name,
                    Point,
                    230);

            ConnectLoads(groupPanelSys1,
                new List<(int polesNumber, List<double> loads, ILoadClassification loadClassification,
                    double powerFactor)>
                {
                    (2, new List<double> {400, 400, 400, 400, 400}, loadClassification,
                        powerFactor),
                    (2, new List<double> {300, 300, 300, 300, 300}, loadClassification,
                        powerFactor)
                });
            return groupPanelSys1;
        }

        public static IElectricalPanel TestGroupPanel1(string name, ILoadClassification loadClassification,
            double powerFactor = 0.6)
        {
            // Single-phase panel, so every group is 1-pole: five each of 400, 300, 200 and 100,
            // 5000 over twenty loads.
            var groupPanelSys1 = ElectricalElementCreator.Create1phPowerPanel(
                    Id,
                    name,
                    Point,
                    230);

            ConnectLoads(groupPanelSys1,
                new List<(int polesNumber, List<double> loads, ILoadClassification loadClassification,
                    double powerFactor)>
                {
                    (1, new List<double> {400, 400, 400, 400, 400}, loadClassification,
                        powerFactor),
                    (1, new List<double> {300, 300, 300, 300, 300}, loadClassification,
                        powerFactor),
                    (1, new List<double> {200, 200, 200, 200, 200}, loadClassification,
                        powerFactor),
                    (1, new List<double> {100, 100, 100, 100, 100}, loadClassification,
                        powerFactor)
                });
            return groupPanelSys1;
        }
        #region AbstractElectricalModelBuilder

        /// <summary>
        /// Empty, like the other three overrides, so a director using this builder would only run
        /// the controller's shared calculations and set no breakers of its own.
        /// </summary>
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

        #endregion
    }
}
