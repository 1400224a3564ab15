using System.Collections.Generic;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Revit
{
    /// <summary>
    /// A family element with an id and a name. It holds its symbols in a list that starts empty,
    /// plus two settable text fields.
    /// </summary>
    public class RevitFamily : Element, IRevitFamily
    {
        public RevitFamily(int id, string name) : base(id, name)
        {
            RevitSymbols = new List<IRevitSymbol>();
        }

        public List<IRevitSymbol> RevitSymbols { get; }
        public string CodeFunction { get; set; }
        public string FamilyVersion { get; set; }
    }
}
