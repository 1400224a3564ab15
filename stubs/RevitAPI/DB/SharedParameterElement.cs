// Stand-in for Revit's API: SharedParameterElement, a shared parameter held by a document.
using System;

namespace Autodesk.Revit.DB
{
    public class SharedParameterElement : Element
    {
        private InternalDefinition _definition;

        public Guid GuidValue { get; private set; }

        public InternalDefinition GetDefinition() => _definition;

        /// <summary>
        /// No open transaction is needed here; Revit throws outside one.
        /// </summary>
        public static SharedParameterElement Create(Document document, ExternalDefinition definition)
        {
            var element = document.AddElement(new SharedParameterElement { Name = definition.Name, GuidValue = definition.GUID });
            element._definition = new InternalDefinition(definition.Name) { Id = element.Id, ParameterGroup = definition.ParameterGroup };
            return element;
        }
    }
}
