// Stand-in for Revit's API: ButtonData; the images are kept in object fields so the type loads without WPF.
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name)
        {
            Text = text;
        }

        public string Text { get; set; }

        internal override string ItemText => Text;

        public ImageSource Image
        {
            get => (ImageSource)ImageObject;
            set => ImageObject = value;
        }

        public ImageSource LargeImage
        {
            get => (ImageSource)LargeImageObject;
            set => LargeImageObject = value;
        }

        internal object ImageObject { get; private set; }

        internal object LargeImageObject { get; private set; }
    }
}
