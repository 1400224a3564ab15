// Stand-in for Revit's API: RibbonButton; the images are kept in object fields so the type loads without WPF.
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public abstract class RibbonButton : RibbonItem
    {
        private object _image;
        private object _largeImage;

        internal RibbonButton(ButtonData buttonData, Windows.RibbonItem item) : base(buttonData, item)
        {
            _image = buttonData.ImageObject;
            _largeImage = buttonData.LargeImageObject;
        }

        public ImageSource Image
        {
            get => (ImageSource)_image;
            set => _image = value;
        }

        public ImageSource LargeImage
        {
            get => (ImageSource)_largeImage;
            set => _largeImage = value;
        }
    }
}
