/*
 * Stand-in for OxyPlot.Wpf's PlotView (package OxyPlot.Wpf, not served here), with only what 010
 * uses: a WPF control (XAML namespace http://oxyplot.org/wpf) that shows the PlotModel set on
 * Model. OxyPlot.Core lays the model out; DrawingRenderContext draws it with WPF. No tracker,
 * zooming or panning.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class PlotView : Control, IPlotView
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register(
            nameof(Model), typeof(PlotModel), typeof(PlotView),
            new PropertyMetadata(null, (d, e) => ((PlotView)d).OnModelChanged((PlotModel)e.OldValue, (PlotModel)e.NewValue)));

        public PlotModel Model
        {
            get => (PlotModel)GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }

        PlotModel IPlotView.ActualModel => Model;
        Model IView.ActualModel => Model;
        public IController ActualController => null;
        public OxyRect ClientArea => new OxyRect(0, 0, ActualWidth, ActualHeight);

        /// <summary>
        /// Updates the model and redraws; may be called from any thread.
        /// </summary>
        public void InvalidatePlot(bool updateData = true)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(() => InvalidatePlot(updateData)));
                return;
            }
            if (Model != null) ((IPlotModel)Model).Update(updateData);
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (Model == null || ActualWidth <= 0 || ActualHeight <= 0) return;
            ((IPlotModel)Model).Render(new DrawingRenderContext(drawingContext), ClientArea);
        }

        private void OnModelChanged(PlotModel oldModel, PlotModel newModel)
        {
            if (oldModel != null) ((IPlotModel)oldModel).AttachPlotView(null);
            if (newModel != null) ((IPlotModel)newModel).AttachPlotView(this);
            InvalidatePlot();
        }

        public void HideTracker()
        {
        }

        public void ShowTracker(TrackerHitResult trackerHitResult)
        {
        }

        public void HideZoomRectangle()
        {
        }

        public void ShowZoomRectangle(OxyRect rectangle)
        {
        }

        public void SetCursorType(CursorType cursorType)
        {
        }

        public void SetClipboardText(string text) => Clipboard.SetText(text);
    }
}
