namespace DraneDex.Model.Elements.Tests.Electrical.TestModels
{
    public enum TestModel
    {
        /// <summary>
        /// Each value selects which test electrical system is built; the comments describe its
        /// make-up.
        /// </summary>
        StandardElectricalSystem,  // Стандартная электроустановка с разным количеством щитов и групп и т.д.
        StandardElectricalSystemWithoutDevices,
        StandardElectricalDiagram,  //Стандартные электроустановки для электрических схем с разным количеством токоприемников и щитов
        MinimalSectionsElectricalDiagram,  //Электроустановка для электрических схем с минимальным количеством секций
        MinimalLoadsElectricalDiagram,  //Электроустановка для электрических схем с минимальным количеством токоприемников
        MinimalLoadsAndChildPanelsElectricalDiagram,
        SectionsElectricalDiagram  //Электроустановка для электрических схем
    }
}
