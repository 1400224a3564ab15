/*
 * Declares a ToggleButton subtype that adds nothing, giving a distinct type for styles and
 * templates to key on.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace DraneDex.Resources.View.Controls
{                
    public class TreeListViewExpander : ToggleButton
    {
    }
}
