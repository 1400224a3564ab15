using System.IO;
using System.Threading.Tasks;
using DraneDex.Model.Interfaces.Electrical;
using OxyPlot.Wpf;

namespace DraneDex.Curves.Plot.ViewModel
{
    /// <summary>
    /// Writes the trip curves CurvesView shows for a power electrical to a PNG file.
    /// </summary>
    public static class CurvesExporter
    {
        /// <summary>
        /// Waits for the curve service; its errors are thrown to the caller.
        /// </summary>
        public static void SaveCurvesToFile(IPowerElectrical powerElectrical, int width, int height, string path)
        {
            var plotModel = CurvesViewModel.CreatePlotModel(powerElectrical);
            var powerElectricals = CurvesViewModel.GetPowerElectricals(powerElectrical);
            // Loaded off the calling (UI) thread, which is blocked meanwhile.
            Task.Run(() => CurvesViewModel.LoadCurves(plotModel, powerElectricals)).GetAwaiter().GetResult();

            using (var stream = File.Create(path))
            {
                new PngExporter { Width = width, Height = height }.Export(plotModel, stream);
            }
        }
    }
}
