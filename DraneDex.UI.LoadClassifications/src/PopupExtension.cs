/*
 * Extension that makes a popup recompute its placement.
 */
using System.Windows.Controls.Primitives;

namespace DraneDex.UI.LoadClassifications
{
    public static class PopupExtension
    {
        public static void RefreshPlacement(this Popup popup, PlacementMode placementMode = PlacementMode.Left)
        {
            // Switching to Mouse first makes the next assignment a real change, so the popup is
            // repositioned even when the mode is unchanged.
            popup.Placement = PlacementMode.Mouse;
            popup.Placement = placementMode;
        }
    }
}
