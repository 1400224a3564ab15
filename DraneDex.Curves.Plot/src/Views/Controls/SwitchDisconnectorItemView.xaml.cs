/*
 * Exposes an ISwitchDisconnector to XAML as a dependency property, so a binding can supply it.
 * Product, ProductModel and Description read through that value each time they are accessed, and
 * return null while no switch disconnector is set.
 */
using System.Windows;
using System.Windows.Controls;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Curves.Plot.Views.Controls
{
    /// <summary>
    /// Interaction logic for SwitchDisconnectorItemView.xaml
    /// </summary>
    public partial class SwitchDisconnectorItemView : UserControl
    {
        /// <inheritdoc />
        public SwitchDisconnectorItemView()
        {
            InitializeComponent();
        }

        /// <inheritdoc cref="ISwitchDisconnector" />
        public ISwitchDisconnector SwitchDisconnector
        {
            get => (ISwitchDisconnector)GetValue(SwitchDisconnectorProperty);
            set => SetValue(SwitchDisconnectorProperty, value);
        }

        /// <inheritdoc cref="IDevice.Product" />
        public IProduct Product => SwitchDisconnector?.Product;

        /// <inheritdoc cref="IDevice.ProductModel" />
        public IProductModel ProductModel => SwitchDisconnector?.ProductModel;

        /// <inheritdoc cref="IDevice.ModelAsString" />
        public string Description => SwitchDisconnector?.ModelAsString;
       
        /// <summary>
        /// Registered without metadata, so setting SwitchDisconnector runs no change callback. The
        /// derived properties are simply read again on their next access.
        /// </summary>
        public static readonly DependencyProperty SwitchDisconnectorProperty =
            DependencyProperty.Register("SwitchDisconnector", typeof(ISwitchDisconnector), typeof(SwitchDisconnectorItemView));

    }
}
