using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DraneDex.Curves.Api;
using DraneDex.Curves.Plot.Requests;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace DraneDex.Curves.Plot.ViewModel
{
    /// <summary>
    /// Trip curves of the breakers below a power electrical: for a panel, the breakers of its
    /// circuits; otherwise its own breaker. The curves come from the curve service and fill
    /// PlotModel with one series per breaker (current in A against time in s, both logarithmic).
    /// </summary>
    public class CurvesViewModel
    {
        public CurvesViewModel(IPowerElectrical powerElectrical)
        {
            PowerElectricals = GetPowerElectricals(powerElectrical);
            PlotModel = CreatePlotModel(powerElectrical);

            CurvesPlotController.RefreshCurves = () => CurvesLoading = RefreshCurves();
            // A trip unit setting moved on a slider is kept in its container's devices.
            CurvesPlotController.RefreshTripUnitSettings = electricalDeviceContainer => electricalDeviceContainer.RefreshDevicesAsJson();
            CurvesLoading = RefreshCurves();
        }

        public ObservableCollection<IPowerElectrical> PowerElectricals { get; }

        public PlotModel PlotModel { get; }

        /// <summary>
        /// The latest request for curves; it completes once PlotModel holds its answer.
        /// </summary>
        public Task CurvesLoading { get; private set; }

        internal static ObservableCollection<IPowerElectrical> GetPowerElectricals(IPowerElectrical powerElectrical)
        {
            var panel = powerElectrical.ReferenceAsElectricalPanel;
            return new ObservableCollection<IPowerElectrical>(panel != null
                ? panel.ElectricalCircuits.Select(n => n.PowerElectrical).Where(n => n != null)
                : new[] { powerElectrical });
        }

        internal static PlotModel CreatePlotModel(IPowerElectrical powerElectrical)
        {
            var plotModel = new PlotModel { Title = powerElectrical.Name };
            plotModel.Axes.Add(new LogarithmicAxis { Position = AxisPosition.Bottom, Title = "I, A", MajorGridlineStyle = LineStyle.Solid });
            plotModel.Axes.Add(new LogarithmicAxis { Position = AxisPosition.Left, Title = "t, s", MajorGridlineStyle = LineStyle.Solid });
            return plotModel;
        }

        /// <summary>
        /// Requests the curves of the breakers' current settings and replaces the plotted series.
        /// </summary>
        internal static async Task LoadCurves(PlotModel plotModel, IEnumerable<IPowerElectrical> powerElectricals)
        {
            var circuitBreakerInstances = powerElectricals
                .Select(n => n.ReferenceElectrical?.Devices?.CircuitBreakerInstance)
                .Where(n => n != null)
                .ToList();
            var request = CircuitBreakersRequest.GetCircuitBreakerRequest(circuitBreakerInstances);
            if (!request.Cbs.Any()) return;

            var response = await CurveClient.GetCurveResult(request).ConfigureAwait(false);
            var results = response?.GetCurvesResult ?? new List<Api.Response.CurvesResult>();

            lock (plotModel.SyncRoot)
            {
                plotModel.Series.Clear();
                foreach (var cb in request.Cbs)
                {
                    var result = results.FirstOrDefault(n => n.Id == cb.Id);
                    if (result?.Points == null) continue;

                    var series = new LineSeries
                    {
                        Title = $"{cb.Range} {cb.ProtectionDesignation}{cb.Rating}",
                        Tag = cb.Owner
                    };
                    series.Points.AddRange(result.Points.Select(n => new DataPoint(n.X, n.Y)));
                    plotModel.Series.Add(series);
                }
            }
            plotModel.InvalidatePlot(true);
        }

        /// <summary>
        /// Only what throws (no connection, a refused request such as a 502, a body that is not
        /// JSON) is logged and leaves the plot as it was. An empty body, or one without curves,
        /// clears the plotted series and nothing is logged.
        /// </summary>
        private async Task RefreshCurves()
        {
            CurvesPlotController.AllowRefresh = false;
            try
            {
                await LoadCurves(PlotModel, PowerElectricals);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
            finally
            {
                CurvesPlotController.AllowRefresh = true;
            }
        }
    }
}
