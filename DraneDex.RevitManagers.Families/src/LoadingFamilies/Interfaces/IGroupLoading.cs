using System.Collections.Generic;

namespace DraneDex.RevitManagers.LoadingFamilies.Interfaces
{
    /// <summary>
    /// A group of bundled families as the family-loading window shows it: the group is loaded when
    /// all its families are, and each action runs on every family of the group it applies to.
    /// </summary>
    public interface IGroupLoading
    {
        string Name { get; }
        List<IFamilyLoading> Families { get; }
        bool IsLoaded { get; }
        bool IsAnyLoaded { get; }
        bool IsExistNewVersion { get; }
        void Load();
        void Delete();
        void Update();
    }
}
