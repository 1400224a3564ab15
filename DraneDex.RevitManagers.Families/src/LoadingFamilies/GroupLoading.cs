/*
 * Combines a group's families: the state properties fold the families' flags with All or Any, and
 * each action runs only on the families it applies to.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;

namespace DraneDex.RevitManagers.LoadingFamilies
{
    /// <summary>
    /// A named group of bundled families; its state and actions are those of its families.
    /// </summary>
    public class GroupLoading : IGroupLoading
    {
        public GroupLoading(string name, List<IFamilyLoading> families)
        {
            Name = name;
            Families = families;
        }

        public string Name { get; }

        public List<IFamilyLoading> Families { get; }

        /// <summary>
        /// A group with no families counts as loaded, since All is true on an empty list.
        /// </summary>
        public bool IsLoaded => Families.All(n => n.IsLoaded);

        public bool IsAnyLoaded => Families.Any(n => n.IsLoaded);

        public bool IsExistNewVersion => Families.Any(n => n.IsLoaded && n.IsExistNewVersion);

        /// <summary>
        /// ToList fixes the selection before any family acts, because loading or deleting changes
        /// the IsLoaded flag that the filter reads.
        /// </summary>
        public void Load() => Families.Where(n => !n.IsLoaded).ToList().ForEach(n => n.Load());

        public void Delete() => Families.Where(n => n.IsLoaded).ToList().ForEach(n => n.Delete());

        public void Update() => Families.Where(n => n.IsLoaded && n.IsExistNewVersion).ToList().ForEach(n => n.Update());
    }
}
