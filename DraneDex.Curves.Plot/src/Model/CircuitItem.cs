/*
 * Pairs an electrical circuit with a panel item for display, and builds a medium-size icon from
 * the circuit on each read of Image.
 */
using System.Windows.Media.Imaging;
using DraneDex.Model.Elements.Images;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Curves.Plot.Model
{
    public class CircuitItem
    {
        public PanelItem PanelItem { get; set; }
        public IElectricalCircuit ElectricalCircuit { get; set; }

        public BitmapSource Image => SytaDorBuiltInCategoryImage.GetBitmapSource(ElectricalCircuit, ImageSize.Medium);
    }
}
