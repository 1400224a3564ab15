/*
 * Tree node for a bindable hierarchy: children sit in a lazily created observable list with a
 * Parent back-link, and the enabled, expanded and selected flags raise a change notification on
 * every assignment. AddItem and RemoveItem keep Parent and the child lists in step, and
 * FindItemElement searches the subtree by Id.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Model.Interfaces.Common;
using System.Windows.Media.Imaging;


namespace DraneDex.Model.Elements.Common
{
    public class ItemElement : Element, IItemElement
    {
        private ObservableCollection<IItemElement> _items;

        // Held as object so the type loads where WPF is absent (Mono); Image keeps its type.
        private object _image;

        private bool _isEnabled;

        private bool _isExpanded;

        private bool _isSelected;

        public ItemElement(int id, string name)
            : base(id, name)
        {
            _isEnabled = true;
        }

        public IItemElement Parent { get; set; }

        public ObservableCollection<IItemElement> Items => _items ?? (_items = new ObservableCollection<IItemElement>());
        public BitmapSource Image
        {
            get => (BitmapSource)_image;
            set
            {
                // Null is ignored, so once set the image cannot be cleared here.
                if (value != null)
                    _image = value;
            }
        }

        public object Tag { get; set; }

        public void AddItem(IItemElement itemElement)
        {
            Items.Add(itemElement);
            // Only this list and the child's Parent change; a previous parent's list is left as it
            // was.
            itemElement.Parent = this;
        }

        public void RemoveItem(IItemElement itemElement)
        {
            // Nothing happens when the item has no Parent or is not found anywhere below this
            // node; otherwise it is taken out of its own parent's list, which may be a deeper
            // descendant.
            if (itemElement?.Parent == null || FindItemElement(itemElement.Id) == null)
                return;
            RemoveItem(itemElement.Parent, itemElement.Id);
            itemElement.Parent = null;
        }

        private static void RemoveItem(IItemElement parentItemElement, int removedId)
        {
            // Removes only the first child with a matching Id.
            for (var index = 0; index < parentItemElement.Items.Count; index++)
            {
                var items = parentItemElement.Items[index];
                if (items.Id != removedId)
                    continue;
                parentItemElement.Items.RemoveAt(index);
                return;
            }
        }

        public IItemElement FindItemElement(int id, ObservableCollection<IItemElement> itemElements = null)
        {
            if (itemElements == null)
                itemElements = Items;

            // Depth-first: each child is compared before its subtree is searched and the first
            // match wins; the starting node itself is never compared.
            foreach (var itemElement in itemElements)
            {
                if (itemElement.Id == id)
                    return itemElement;
                var itemElement1 = itemElement.FindItemElement(id, itemElement.Items);
                if (itemElement1 != null)
                    return itemElement1;
            }
            return null;
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                _isExpanded = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged();
            }
        }
        public override string ToString()
        {
            // Lists direct children only.
            return $"'{Id}' - '{Name}'; Items:{(Items.Count > 0 ? " \n\t" : string.Empty)}{string.Join("\n\t", Items.Select(n => $"{n.Id} - {n.Name}"))}";
        }
    }
}
