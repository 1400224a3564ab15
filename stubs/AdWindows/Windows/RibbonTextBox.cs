// Stand-in for Revit's AdWindows: RibbonTextBox; the command handler runs when the user commits the text.
using System.Windows.Input;

namespace Autodesk.Windows
{
    public class RibbonTextBox : RibbonItem
    {
        public string TextValue { get; set; }

        public ICommand CommandHandler { get; set; }
    }
}
