namespace DraneDex.RevitManagers.LoadingFamilies.Interfaces
{
    /// <summary>
    /// One type of a bundled family: loaded when the document's family holds a type of its name.
    /// </summary>
    public interface ITypeLoading
    {
        string Name { get; }
        bool IsLoaded { get; }
        bool IsExistNewVersion { get; }
        void Load();
        void Edit();
        void Delete();
        void Update();
    }
}
