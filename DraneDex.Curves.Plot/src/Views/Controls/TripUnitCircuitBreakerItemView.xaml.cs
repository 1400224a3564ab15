/*
 * Shows a breaker trip unit's settings as five sliders: Io, Ir, Tr, Isd and Tsd. Whenever
 * SwitchDisconnectorInstance changes, every slider's visibility, range and ticks are rebuilt from
 * the trip unit's value lists. When the Io or Ir slider moves, the setting that takes it as its
 * base gets its slider bounds reapplied. That setting's value is then snapped to the nearest
 * allowed value.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Curves.Plot.Views.Controls
{
    /// <summary>
    /// Interaction logic for TripUnitCircuitBreakerItemView.xaml
    /// </summary>
    public partial class TripUnitCircuitBreakerItemView : UserControl
    {
        /// <inheritdoc />
        public TripUnitCircuitBreakerItemView()
        {
            InitializeComponent();
        }

        /// <inheritdoc cref="ISwitchDisconnectorInstance" />
        public ISwitchDisconnectorInstance SwitchDisconnectorInstance
        {
            get => (ISwitchDisconnectorInstance)GetValue(SwitchDisconnectorInstanceProperty);
            set => SetValue(SwitchDisconnectorInstanceProperty, value);
        }

        /// <inheritdoc cref="IDeviceInstance.Product" />
        public IProduct Product => SwitchDisconnectorInstance.Product;

        /// <inheritdoc cref="IDevice.ProductModel" />
        public IProductModel ProductModel => Product.ProductModel;

        /// <inheritdoc cref="ISwitchDisconnectorInstance.TripUnitInstance" />
        public ITripUnitInstance TripUnitInstance => SwitchDisconnectorInstance.TripUnitInstance;

        public static readonly DependencyProperty SwitchDisconnectorInstanceProperty =
            DependencyProperty.Register("SwitchDisconnectorInstance", typeof(ISwitchDisconnectorInstance), typeof(TripUnitCircuitBreakerItemView), new PropertyMetadata(TripUnitChanged));

        /// <summary>
        /// Called for every change of SwitchDisconnectorInstance. It rebuilds the sliders from the
        /// new instance's trip unit.
        /// </summary>
        private static void TripUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not TripUnitCircuitBreakerItemView baseCurveView)
                return;

            baseCurveView.SetSliders();
        }

        private void SetSliders()
        {
            SetSlider(IoSlider, TripUnitInstance?.IoList);            
            SetSlider(IrSlider, TripUnitInstance?.IrList);
            SetSlider(TrSlider, TripUnitInstance?.TrList);
            SetSlider(IsdSlider, TripUnitInstance?.IsdList);
            SetSlider(TsdSlider, TripUnitInstance?.TsdList);
        }

        /// <summary>
        /// A null list, a null Values or an empty Values collapses the slider. Only a list with at
        /// least one value updates its range and ticks.
        /// </summary>
        private static void SetSlider(Slider slider, IFactorValueList factorValueList)
        {
            slider.Visibility = factorValueList?.Values?.Any() == true
                        ? Visibility.Visible
                        : Visibility.Collapsed;

            // Values is null here only when the slider was just collapsed. The check keeps a
            // hidden slider's old bounds.
            if (factorValueList?.Values == null)
                return;

            if (slider.Visibility == Visibility.Visible)
            {
                slider.Minimum = factorValueList.MinValue;
                slider.Maximum = factorValueList.MaxValue;
                // Ticks are the allowed values, so the slider's tick marks show each selectable
                // setting.
                slider.Ticks = new DoubleCollection(factorValueList.Values);
            }
        }

        private void IrSlider_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Acts only while AllowRefresh is true, and only when the Isd list is rated on Ir.
            if (CurvesPlotController.AllowRefresh is false || 
                TripUnitInstance.IsdList?.RatedValuePropertyName != "Ir")
                return;

            // The Isd bounds are reapplied before Isd is snapped, then Isd takes the nearest value
            // from IsdList.
            SetSlider(IsdSlider, TripUnitInstance.IsdList);
            TripUnitInstance.Isd = TripUnitInstance.IsdList.GerNearestValue(TripUnitInstance.Isd);
        }

        private void IoSlider_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Same rule one level down: this handler acts only when the Ir list is rated on Io.
            if (CurvesPlotController.AllowRefresh is false||
                TripUnitInstance.IrList?.RatedValuePropertyName != "Io")
                return;

            SetSlider(IrSlider, TripUnitInstance.IrList);
            TripUnitInstance.Ir = TripUnitInstance.IrList.GerNearestValue(TripUnitInstance.Ir);
        }
    }
}
