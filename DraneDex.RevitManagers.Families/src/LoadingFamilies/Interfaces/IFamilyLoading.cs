using System.Collections.Generic;

namespace DraneDex.RevitManagers.LoadingFamilies.Interfaces
{
    /// <summary>
    /// One bundled family: loaded when the document holds a family of its name, with a newer
    /// version when the bundled file's version is above the loaded one.
    /// </summary>
    public interface IFamilyLoading
    {
        string Name { get; }
        List<ITypeLoading> Types { get; }
        bool IsLoaded { get; }
        bool IsExistNewVersion { get; }
        void Load();
        void Edit();
        void Delete();
        void Update();
    }
}
