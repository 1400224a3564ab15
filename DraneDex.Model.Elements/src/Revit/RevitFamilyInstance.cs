using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Revit
{
    /// <summary>
    /// A placed instance of a symbol. Its family is read through the symbol and is null when the
    /// symbol is null.
    /// </summary>
    public class RevitFamilyInstance : Element, IRevitFamilyInstance
    {
        public RevitFamilyInstance(IRevitSymbol revitSymbol, int id, string name) : base(id, name)
        {
            RevitSymbol = revitSymbol;
        }

        public IRevitSymbol RevitSymbol { get; }
        public IRevitFamily RevitFamily => RevitSymbol?.RevitFamily;
    }
}
