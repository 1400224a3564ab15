// Stand-in for Revit's API: RibbonPanel, keeping its items on the AdWindows panel it stands for; AddSlideOut puts a panel break before the items that follow.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI
{
    public class RibbonPanel
    {
        private readonly List<RibbonItem> _items = new List<RibbonItem>();

        internal RibbonPanel(string name)
        {
            Panel = new Windows.RibbonPanel { Source = new Windows.RibbonPanelSource { Id = name, Name = name, Title = name } };
        }

        public string Name => Panel.Source.Name;

        public string Title
        {
            get => Panel.Source.Title;
            set => Panel.Source.Title = value;
        }

        public bool Visible
        {
            get => Panel.IsVisible;
            set => Panel.IsVisible = value;
        }

        public bool Enabled
        {
            get => Panel.IsEnabled;
            set => Panel.IsEnabled = value;
        }

        internal Windows.RibbonPanel Panel { get; }

        /// <summary>
        /// A name already used on the panel is added again here, whereas Revit throws an
        /// ArgumentException.
        /// </summary>
        public RibbonItem AddItem(RibbonItemData itemData)
        {
            var item = itemData.CreateItem();
            _items.Add(item);
            Panel.Source.Items.Add(item.Item);
            return item;
        }

        public void AddSlideOut()
        {
            if (Panel.Source.Items.OfType<Windows.RibbonPanelBreak>().Any())
                throw new Exceptions.InvalidOperationException("The panel already has a slide-out.");
            Panel.Source.Items.Add(new Windows.RibbonPanelBreak());
        }

        public IList<RibbonItem> GetItems() => _items.ToList();
    }
}
