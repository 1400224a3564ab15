namespace DraneDex.Model.Interfaces.Common
{
    using System.Collections.ObjectModel;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// An element/object with a tree structure.
    /// </summary>
    public interface IItemElement : IElement
    {
        /// <summary>
        /// The tree link; AddItem and RemoveItem are the intended way to keep Parent and Items
        /// consistent.
        /// </summary>
        IItemElement Parent { get; set; }

        /// <summary>
        /// Observable so that bound WPF views update when children are added or removed.
        /// </summary>
        ObservableCollection<IItemElement> Items { get; }

        BitmapSource Image { get; set; }

        /// <summary>
        /// Free slot for caller data; the interface places no rule on its type.
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Add the item to child.
        /// </summary>
        /// <param name="itemElement">The item element.</param>
        void AddItem(IItemElement itemElement);

        /// <summary>
        /// Remove the item from child.
        /// </summary>
        /// <param name="itemElement">The item element.</param>
        void RemoveItem(IItemElement itemElement);

        /// <summary>
        /// Finds the item element in this collection.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="itemElements">The item elements. If it is <c>null</c> parameter, starts find from this.</param>
        /// <returns></returns>
        IItemElement FindItemElement(int id, ObservableCollection<IItemElement> itemElements = null);

        /// <summary>
        /// The enabled, expanded and selected flags hold view state for a tree control.
        /// </summary>
        bool IsEnabled { get; set; }

        bool IsExpanded { get; set; }

        bool IsSelected { get; set; }
    }
}
