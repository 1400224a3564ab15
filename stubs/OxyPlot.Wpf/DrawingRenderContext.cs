/*
 * Part of the OxyPlot.Wpf stand-in (see PlotView): draws what OxyPlot.Core renders on a WPF
 * DrawingContext.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    public class DrawingRenderContext : ClippingRenderContext
    {
        private readonly DrawingContext _drawingContext;

        public DrawingRenderContext(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        /// <summary>
        /// edgeRenderingMode is ignored in this stub, so every line and polygon is drawn
        /// anti-aliased, unlike OxyPlot's WPF render contexts, which use it to switch to aliased or
        /// snapped edges.
        /// </summary>
        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            DrawFigure(points, false, OxyColors.Undefined, stroke, thickness, dashArray, lineJoin);
        }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            DrawFigure(points, true, fill, stroke, thickness, dashArray, lineJoin);
        }

        /// <summary>
        /// maxSize is ignored in this stub, so long text is never clipped or trimmed to it, as it
        /// is in OxyPlot's WPF render contexts.
        /// </summary>
        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotate,
            HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize)
        {
            if (string.IsNullOrEmpty(text) || fill.IsInvisible()) return;
            var formattedText = Format(text, fontFamily, fontSize, fontWeight, Brush(fill));
            var dx = halign == HorizontalAlignment.Center ? -formattedText.Width / 2 : halign == HorizontalAlignment.Right ? -formattedText.Width : 0;
            var dy = valign == VerticalAlignment.Middle ? -formattedText.Height / 2 : valign == VerticalAlignment.Bottom ? -formattedText.Height : 0;
            _drawingContext.PushTransform(new TranslateTransform(p.X, p.Y));
            _drawingContext.PushTransform(new RotateTransform(rotate));
            _drawingContext.DrawText(formattedText, new Point(dx, dy));
            _drawingContext.Pop();
            _drawingContext.Pop();
        }

        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            if (string.IsNullOrEmpty(text)) return OxySize.Empty;
            var formattedText = Format(text, fontFamily, fontSize, fontWeight, Brushes.Black);
            return new OxySize(formattedText.Width, formattedText.Height);
        }

        protected override void SetClip(OxyRect clippingRectangle)
        {
            _drawingContext.PushClip(new RectangleGeometry(new Rect(clippingRectangle.Left, clippingRectangle.Top, clippingRectangle.Width, clippingRectangle.Height)));
        }

        protected override void ResetClip()
        {
            _drawingContext.Pop();
        }

        private void DrawFigure(IList<ScreenPoint> points, bool isClosed, OxyColor fill, OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin)
        {
            if (points.Count < 2) return;
            var geometry = new StreamGeometry();
            using (var context = geometry.Open())
            {
                context.BeginFigure(new Point(points[0].X, points[0].Y), !fill.IsInvisible(), isClosed);
                context.PolyLineTo(points.Skip(1).Select(n => new Point(n.X, n.Y)).ToList(), true, true);
            }
            geometry.Freeze();
            Pen pen = null;
            if (!stroke.IsInvisible() && thickness > 0)
            {
                pen = new Pen(Brush(stroke), thickness)
                {
                    LineJoin = lineJoin == LineJoin.Round ? PenLineJoin.Round : lineJoin == LineJoin.Bevel ? PenLineJoin.Bevel : PenLineJoin.Miter
                };
                if (dashArray != null) pen.DashStyle = new DashStyle(dashArray.Select(n => n / thickness), 0);
            }
            _drawingContext.DrawGeometry(fill.IsInvisible() ? null : Brush(fill), pen, geometry);
        }

        private static FormattedText Format(string text, string fontFamily, double fontSize, double fontWeight, Brush brush) =>
            new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(new FontFamily(fontFamily ?? "Segoe UI"), FontStyles.Normal, FontWeight.FromOpenTypeWeight(System.Math.Max(1, System.Math.Min(999, (int)fontWeight))), FontStretches.Normal),
                fontSize, brush, 1.0);

        private static Brush Brush(OxyColor color) => new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
    }
}
