/*
 * Part of the OxyPlot.Wpf stand-in (see PlotView): writes a plot model as a PNG image, drawn as
 * PlotView draws it, on a white background unless the model has its own.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OxyPlot.Wpf
{
    public class PngExporter : IExporter
    {
        public int Width { get; set; } = 600;
        public int Height { get; set; } = 400;
        public double Resolution { get; set; } = 96;

        public void Export(IPlotModel model, Stream stream)
        {
            var visual = new DrawingVisual();
            using (var drawingContext = visual.RenderOpen())
            {
                var background = model.Background.IsVisible() ? model.Background : OxyColors.White;
                drawingContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(background.A, background.R, background.G, background.B)), null, new Rect(0, 0, Width, Height));
                lock ((model as Model)?.SyncRoot ?? model)
                {
                    model.Update(true);
                    model.Render(new DrawingRenderContext(drawingContext), new OxyRect(0, 0, Width, Height));
                }
            }

            var bitmap = new RenderTargetBitmap((int)(Width * Resolution / 96), (int)(Height * Resolution / 96), Resolution, Resolution, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }
    }
}
