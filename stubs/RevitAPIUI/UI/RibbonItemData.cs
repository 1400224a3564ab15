// Stand-in for Revit's API: RibbonItemData, what a ribbon item is created from.
namespace Autodesk.Revit.UI
{
    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string ToolTip { get; set; }

        public string LongDescription { get; set; }

        internal abstract string ItemText { get; }

        internal abstract RibbonItem CreateItem();
    }
}
