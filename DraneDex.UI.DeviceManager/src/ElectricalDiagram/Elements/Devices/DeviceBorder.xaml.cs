/*
 * Draws a device frame whose look depends on selection. Setting the IsSelected dependency property
 * runs a callback that stores its inverse in IsDefault. IsDefault raises PropertyChanged so the
 * markup can switch between the default and the selected appearance. Fill is a plain dependency
 * property with no callback.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DraneDex.UI.DeviceManager.Properties;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices
{
	/// <summary>
	/// Interaction logic for DeviceBorder.xaml
	/// </summary>
	public partial class DeviceBorder : UserControl, INotifyPropertyChanged
	{
		public static readonly DependencyProperty FillProperty = 
			DependencyProperty.Register("Fill", typeof(Brush), typeof(DeviceBorder));

		public Brush Fill { 
			get => (Brush) GetValue(FillProperty);
			set => SetValue(FillProperty, value);
		}

		public static readonly DependencyProperty IsSelectedProperty =
			DependencyProperty.Register("IsSelected", typeof(bool), typeof(DeviceBorder), 
				new FrameworkPropertyMetadata(false, IsSelectedOnChanged));

		public bool IsSelected {
			get => (bool) GetValue(IsSelectedProperty);
			set => SetValue(IsSelectedProperty, value);
		}

		private static void IsSelectedOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not DeviceBorder deviceBorder)
				return;

			// After either property has been set, IsDefault is the inverse of IsSelected; for
			// example, selecting the border gives IsSelected true and IsDefault false.
			deviceBorder.IsDefault = !deviceBorder.IsSelected;
		}


		
		private bool _isDefault;
		public bool IsDefault
		{
			get => _isDefault;
			set
			{
				// An equal value returns early, so no notification is raised when nothing changed.
				if (value == _isDefault) return;
				_isDefault = value;
				OnPropertyChanged();
			}
		}

		public DeviceBorder()
		{
			InitializeComponent();

			// Needed because IsSelected starts false and its callback runs only on a change, so
			// without this line an unselected border would report IsDefault false until it was
			// first selected and deselected.
			IsDefault = true;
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
