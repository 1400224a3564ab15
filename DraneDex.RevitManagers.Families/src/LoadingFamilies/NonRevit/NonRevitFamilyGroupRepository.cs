using System.Collections.Generic;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;

namespace DraneDex.RevitManagers.LoadingFamilies.NonRevit
{
    /// <summary>
    /// The same bundled families by group for a run without Revit. There is no document, so each
    /// family keeps its loaded state in memory.
    /// </summary>
    public class NonRevitFamilyGroupRepository
    {
        public List<IGroupLoading> GetGroupLoadings() =>
            FamilyGroupRepository.GetGroupLoadings(n => new NonRevitFamilyLoading(n.Family));
    }
}
