// Stand-in for Revit's API: ExternalDefinition, a shared parameter's definition from a shared parameter file.
using System;

namespace Autodesk.Revit.DB
{
    public class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, Guid guid)
        {
            Name = name;
            GUID = guid;
        }

        public Guid GUID { get; }

        public bool Visible { get; set; } = true;

        public string Description { get; set; } = "";
    }
}
