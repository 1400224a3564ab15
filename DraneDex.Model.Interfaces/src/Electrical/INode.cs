/*
 * A tree node for an element, with a Parent link, observable Children, a flattened AllChildren
 * list, and expand and select flags.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface INode : IElement, INotifyPropertyChanged, IReferenceElement
    {
        /// <summary>
        /// Parent and Children can each be set directly; AddChild is the add operation, and whether
        /// it also sets the child's Parent is up to the implementation.
        /// </summary>
        INode Parent { get; set; }
        System.Collections.ObjectModel.ObservableCollection<INode> Children { get; set; }
        List<INode> AllChildren { get; }
        bool IsExpanded { get; set; }
        bool IsSelected { get; set; }
        void AddChild(INode node);
    }
}
