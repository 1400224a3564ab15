/*
 * Hands every mouse-wheel turn over the view's scroll viewer to ScrollingHelper, and because the
 * handler is wired to the tunnelling PreviewMouseWheel event it runs before the viewer or its
 * children handle the wheel.
 */
using System.Windows.Controls;
using System.Windows.Input;
using DraneDex.Helpers.Views;

namespace DraneDex.Views.Warnings.Views
{
    /// <summary>
    /// Interaction logic for WarningsView.xaml
    /// </summary>
    public partial class WarningsView : UserControl
    {
        public WarningsView()
        {
            InitializeComponent();
        }

        // preview mouse scroll of top window should be executed by bottom window
        private void WindowContent_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollingHelper.ScrollMouseWheel(sender, e);
        }
    }
}
