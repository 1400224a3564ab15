/*
 * Tree node that wraps an element and carries bindable expand and select flags. Parent links are
 * set only through AddChild, and descendants are gathered on demand.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Common
{
  public class Node : NotifyPropertyChanged, INode
  {
    private bool _isSelected;
    private bool _isExpanded;

    public Node(IElement referenceElement)
    {
      ReferenceElement = referenceElement;
      // Id and Name are copied once, so later renames of the element are not reflected.
      Id = referenceElement.Id;
      Name = referenceElement.Name;

      Children = new ObservableCollection<INode>();
    }

    public int Id { get; }
    public string Name { get; set; }

    public IElement ReferenceElement { get; }


    public INode Parent { get; set; }
    public ObservableCollection<INode> Children { get; set; }
    /// <summary>
    /// Rebuilt on every call with direct children first, then each child's descendants; e.g. a root
    /// with A(A1) and B(B1) yields A, B, A1, B1.
    /// </summary>
    public List<INode> AllChildren =>
      Children.Concat(Children.SelectMany(n => n.AllChildren)).ToList();

    public bool IsExpanded
    {
      get => _isExpanded;
      set
      {
        if (value == _isExpanded) return;
        _isExpanded = value;
        OnPropertyChanged(nameof(IsExpanded));
      }
    }

    public bool IsSelected
    {
      get => _isSelected;
      set
      {
        if (value == _isSelected) return;
        _isSelected = value;
        OnPropertyChanged(nameof(IsSelected));
      }
    }


    public void AddChild(INode node)
    {
      // Adding through Children.Add directly would leave the child's Parent unset.
      Children.Add(node);
      node.Parent = this;
    }

  }
}
