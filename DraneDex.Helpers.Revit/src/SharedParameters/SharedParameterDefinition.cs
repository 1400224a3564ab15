/*
 * Holds one shared parameter's GUID, name, group id, flags and target categories as a plain
 * mutable object, filled from a definition-file row or set by callers.
 */
using System;
using Autodesk.Revit.DB;

namespace DraneDex.Helpers.Revit.SharedParameters
{
    public class SharedParameterDefinition
    {
        public Guid Guid { get; set; }
        public BuiltInParameterGroup BuiltInParameterGroup { get; set; }
        public int GroupId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// IsInstance, Visible and UserModifiable all start true, so each is false only where code
        /// sets it.
        /// </summary>
        public bool IsInstance { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool UserModifiable { get; set; } = true;
        public CategorySet CategorySet { get; set; }

        public override string ToString()
        {
            return $"[{Guid}]";
        }

        public SharedParameterDefinition()
        {
        }

        public SharedParameterDefinition(Guid guid)
        {
            Guid = guid;
        }
    }
}
