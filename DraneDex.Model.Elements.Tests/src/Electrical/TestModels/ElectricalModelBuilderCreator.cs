/*
 * Maps each TestModel value to a newly created builder for that test layout, so every call returns
 * a fresh instance that can be handed to a director.
 */
using System;
using DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels
{
    public class ElectricalModelBuilderCreator
    {
        public static AbstractElectricalModelBuilder Create(TestModel testModel)
        {
            switch (testModel)
            {
                case TestModel.StandardElectricalSystem:
                    return new ElectricalSystemTestBuilder();
                case TestModel.StandardElectricalSystemWithoutDevices:
                    return new ElectricalSystemWithoutDevicesTestBuilder();
                case TestModel.StandardElectricalDiagram:
                    return new ElectricalDiagramTestBuilder();
                case TestModel.MinimalSectionsElectricalDiagram:
                    return new MinimalSectionsElectricalDiagramTestBuilder();
                case TestModel.SectionsElectricalDiagram:
                    return new SectionsElectricalDiagramTestBuilder();
                case TestModel.MinimalLoadsElectricalDiagram:
                    return new MinimalLoadElectricalDiagramTestBuilder();
                case TestModel.MinimalLoadsAndChildPanelsElectricalDiagram:
                    return new MinimalLoadAndChildPanelElectricalDiagramTestBuilder();
                default:
                    // Any value without a case, such as an undefined enum cast, throws here. Only
                    // the parameter name and the bad value are specific to this call; the message
                    // text comes from a default ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException(nameof(testModel),
                        testModel,
                        new ArgumentOutOfRangeException().Message);
            }
        }
    }
}
