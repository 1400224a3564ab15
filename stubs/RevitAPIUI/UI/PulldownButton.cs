// Stand-in for Revit's API: PulldownButton, keeping the push buttons added to it.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI
{
    public class PulldownButton : RibbonButton
    {
        private readonly List<PushButton> _items = new List<PushButton>();

        internal PulldownButton(PulldownButtonData pulldownButtonData) : base(pulldownButtonData, new Windows.RibbonButton())
        {
        }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            var pushButton = new PushButton(buttonData);
            _items.Add(pushButton);
            return pushButton;
        }

        public IList<PushButton> GetItems() => _items.ToList();
    }
}
