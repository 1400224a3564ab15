// Stand-in for Revit's API: PulldownButtonData.
namespace Autodesk.Revit.UI
{
    public class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text)
        {
        }

        internal override RibbonItem CreateItem() => new PulldownButton(this);
    }
}
