/*
 * Draws a residual current add-on with the number of poles of the device it belongs to. Assigning
 * ElectricalDevice runs a callback that reads the device's pole name and sets the ThirdPole and
 * FourthPole flags. Those flags raise PropertyChanged so the markup can show the extra poles.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.UI.DeviceManager.Properties;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices
{
	/// <summary>
	/// Interaction logic for ResidualCurrentAddOnView.xaml
	/// </summary>
	public partial class ResidualCurrentAddOnView : UserControl, INotifyPropertyChanged
	{
		public static readonly DependencyProperty ElectricalDeviceProperty =
			DependencyProperty.Register("ElectricalDevice", typeof(IElectricalDevice), typeof(ResidualCurrentAddOnView),
				new FrameworkPropertyMetadata(ElectricalDeviceOnChanged));

		public IElectricalDevice ElectricalDevice {
			get => (IElectricalDevice) GetValue(ElectricalDeviceProperty);
			set => SetValue(ElectricalDeviceProperty, value);
		}

		private static void ElectricalDeviceOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not ResidualCurrentAddOnView residualCurrentAddOnView)
				return;

			residualCurrentAddOnView.SetPolesVisibility();
		}

		private void SetPolesVisibility() {
			// The device and its Poles must be non-null. For example, "4P4d" sets both flags and
			// "3P" sets only the third. Any other name sets both flags false.
			switch (ElectricalDevice.Poles.Name) {
				case "3P":
				case "3P3d":
					ThirdPole = true;
					FourthPole = false;
					break;
				case "4P":
				case "4P4d":
					ThirdPole = true;
					FourthPole = true;
					break;
				default:
					ThirdPole = false;
					FourthPole = false;
					break;
				}
			}

		public ResidualCurrentAddOnView()
		{
			InitializeComponent();
		}

		private Boolean _thirdPole;
		public Boolean ThirdPole
		{
			get => _thirdPole;
			set
			{
				_thirdPole = value;
				OnPropertyChanged();
			}
		}

		private Boolean _fourthPole;
		public Boolean FourthPole
		{
			get => _fourthPole;
			set
			{
				_fourthPole = value;
				OnPropertyChanged();
			}
		}

		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;

		#region NotifyPropertyChangedInvocatorAttribute
		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] String propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
		#endregion //INotifyPropertyChanged
	}
}
