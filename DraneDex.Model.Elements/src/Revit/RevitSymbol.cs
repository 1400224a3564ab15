/*
 * A family symbol element with a fixed reference to its family, given at construction, and two
 * settable text fields.
 */
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Revit
{
    public class RevitSymbol : Element, IRevitSymbol
    {
        public RevitSymbol(IRevitFamily revitFamily, int id, string name) : base(id, name)
        {
            RevitFamily = revitFamily;
        }

        public IRevitFamily RevitFamily { get; }
        public string CodeFunction { get; set; }
        public string FamilyVersion { get; set; }
    }
}
