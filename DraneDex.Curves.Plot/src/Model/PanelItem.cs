/*
 * Pairs an electrical panel with a circuit item and builds the panel's medium-size icon on each
 * read of Image. It also carries an Action that callers may set and invoke.
 */
using System;
using System.Windows.Media.Imaging;
using DraneDex.Model.Elements.Images;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Curves.Plot.Model
{
    public class PanelItem
    {
        public CircuitItem CircuitItem { get; set; }
        public IElectricalPanel ElectricalPanel { get; set; }

        public BitmapSource Image => SytaDorBuiltInCategoryImage.GetBitmapSource(ElectricalPanel, ImageSize.Medium);
        public Action RefreshCurves { get; set; }
    }
}
