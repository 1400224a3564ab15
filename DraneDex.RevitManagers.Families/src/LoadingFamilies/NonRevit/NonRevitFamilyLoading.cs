using System.Collections.Generic;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;

namespace DraneDex.RevitManagers.LoadingFamilies.NonRevit
{
    /// <summary>
    /// A bundled family without Revit: loading and deleting set its state; the bundled file is the
    /// only version, and there is no family editor to open and no file to read types from.
    /// </summary>
    public class NonRevitFamilyLoading : IFamilyLoading
    {
        public NonRevitFamilyLoading(string name) => Name = name;

        public string Name { get; }

        public List<ITypeLoading> Types { get; } = new List<ITypeLoading>();

        public bool IsLoaded { get; private set; }

        public bool IsExistNewVersion => false;

        public void Load() => IsLoaded = true;

        public void Edit()
        {
        }

        public void Delete() => IsLoaded = false;

        public void Update()
        {
        }
    }
}
