// Stand-in for Revit's API: RibbonItem, standing for an AdWindows item.
namespace Autodesk.Revit.UI
{
    public abstract class RibbonItem
    {
        internal RibbonItem(RibbonItemData itemData, Windows.RibbonItem item)
        {
            Item = item;
            Item.Id = Item.Name = itemData.Name;
            ItemText = itemData.ItemText;
            ToolTip = itemData.ToolTip;
            LongDescription = itemData.LongDescription;
        }

        public string Name => Item.Name;

        public string ItemText
        {
            get => Item.Text;
            set => Item.Text = value;
        }

        /// <summary>
        /// Kept only in properties here and never put on Item, whereas Revit shows them on the
        /// ribbon.
        /// </summary>
        public string ToolTip { get; set; }

        public string LongDescription { get; set; }

        public bool Visible
        {
            get => Item.IsVisible;
            set => Item.IsVisible = value;
        }

        public bool Enabled
        {
            get => Item.IsEnabled;
            set => Item.IsEnabled = value;
        }

        internal Windows.RibbonItem Item { get; }
    }
}
