/*
 * Draws a terminal with up to two text labels. Each text dependency property has a change callback
 * that sets a matching visibility flag, true only for a non-empty string. The flags raise
 * PropertyChanged for the markup. TextTop gives the label offset that TextByCenter chooses.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DraneDex.UI.DeviceManager.Properties;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices
{
	/// <summary>
	/// Interaction logic for TerminalView.xaml
	/// </summary>
	public partial class TerminalView : UserControl, INotifyPropertyChanged
	{
		public static readonly DependencyProperty Text1Property =
			DependencyProperty.Register("Text1", typeof(String), typeof(TerminalView), 
				new FrameworkPropertyMetadata(Text1OnChanged));

		public String Text1 {
			get => (String) GetValue(Text1Property);
			set => SetValue(Text1Property, value);
		}

		public static readonly DependencyProperty Text2Property =
			DependencyProperty.Register("Text2", typeof(String), typeof(TerminalView), 
				new FrameworkPropertyMetadata(Text2OnChanged));

		public String Text2 {
			get => (String) GetValue(Text2Property);
			set => SetValue(Text2Property, value);
		}

		public static readonly DependencyProperty TextByCenterProperty =
			DependencyProperty.Register("TextByCenter", typeof(Boolean), typeof(TerminalView));

		public Boolean TextByCenter {
			get => (Boolean) GetValue(TextByCenterProperty);
			set => SetValue(TextByCenterProperty, value);
		}



		private static void Text1OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not TerminalView terminal)
				return;
			
			// Null and empty text both give false; any other string, even a single space, gives
			// true.
			terminal.Text1Visibility = !String.IsNullOrEmpty(terminal.Text1);
		}

		private static void Text2OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not TerminalView terminal)
				return;
			
			terminal.Text2Visibility = !String.IsNullOrEmpty(terminal.Text2);
		}



		private Boolean _text1Visibility;
		public Boolean Text1Visibility
		{
			get => _text1Visibility;
			set
			{
				_text1Visibility = value;
				OnPropertyChanged();
			}
		}

		private Boolean _text2Visibility;
		public Boolean Text2Visibility
		{
			get => _text2Visibility;
			set
			{
				_text2Visibility = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Worked out on each read from TextByCenter: 1 when true, -4 when false.
		/// </summary>
		public Double TextTop => TextByCenter ? 1 : -4;

		public TerminalView()
		{
			InitializeComponent();

			// The text properties are registered with a null default, so setting them to
			// String.Empty is a real change. That change runs both callbacks and publishes both
			// visibility flags as false.
			Text1 = String.Empty;
			Text2 = String.Empty;
			TextByCenter = false;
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
