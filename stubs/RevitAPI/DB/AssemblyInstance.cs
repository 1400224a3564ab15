// Stand-in for Revit's API: AssemblyInstance, a named group of member elements; its type name is the assembly's name.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class AssemblyInstance : Element
    {
        private readonly List<ElementId> _memberIds = new List<ElementId>();

        public ElementId NamingCategoryId { get; set; }

        public string AssemblyTypeName
        {
            get => Name;
            set => Name = value;
        }

        /// <summary>
        /// This stub accepts any existing elements that belong to no other assembly; Revit also
        /// rejects elements whose category cannot be part of an assembly, so member sets that pass
        /// here can still fail in Revit.
        /// </summary>
        public static AssemblyInstance Create(Document document, ICollection<ElementId> assemblyMemberIds, ElementId namingCategoryId)
        {
            if (!AreElementsValidForAssembly(document, assemblyMemberIds, ElementId.InvalidElementId))
                throw new Exceptions.ArgumentException("The elements cannot be assembled.");
            var assembly = document.AddElement(new AssemblyInstance { NamingCategoryId = namingCategoryId, Name = "Assembly" });
            assembly.AddMemberIds(assemblyMemberIds);
            return assembly;
        }

        // Valid when every element exists and belongs to no other assembly.
        public static bool AreElementsValidForAssembly(Document document, ICollection<ElementId> assemblyMemberIds, ElementId assemblyId) =>
            assemblyMemberIds.Count > 0 && assemblyMemberIds.All(n => document.GetElement(n) is Element element && !(element is AssemblyInstance) &&
                (element.AssemblyInstanceId == ElementId.InvalidElementId || element.AssemblyInstanceId == assemblyId));

        public ICollection<ElementId> GetMemberIds() => _memberIds.ToList();

        public void AddMemberIds(ICollection<ElementId> memberIds)
        {
            foreach (var memberId in memberIds.Where(n => !_memberIds.Contains(n)))
            {
                _memberIds.Add(memberId);
                Document.GetElement(memberId).AssemblyInstanceId = Id;
            }
        }
    }
}
