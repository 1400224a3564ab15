using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Root of one electrical system type in the tree; its node holds the first panels.
    /// </summary>
    public class SytaDorElectricalSystemTypeItem : Element
    {
        private INode _node;

        public SytaDorElectricalSystemTypeItem(SytaDorElectricalSystemType sytaDorElectricalSystemType)
            : base((int)sytaDorElectricalSystemType, sytaDorElectricalSystemType.ToString())
        {
            SytaDorElectricalSystemType = sytaDorElectricalSystemType;
        }

        public SytaDorElectricalSystemType SytaDorElectricalSystemType { get; }

        public INode Node => _node ??= new Node(this);
    }
}
