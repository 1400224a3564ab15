/*
 * Draws one auxiliary contact with a function mark and three terminal labels. Assigning
 * AuxiliaryContactType runs a callback that picks all four strings from the type's name, and each
 * string raises PropertyChanged so the markup updates. Until a type is assigned, the four strings
 * stay null.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DraneDex.Model.Elements.Devices;
using DraneDex.UI.DeviceManager.Properties;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices {
	/// <summary>
	/// Interaction logic for AuxiliaryContactView.xaml
	/// </summary>
	public partial class AuxiliaryContactView: UserControl,
		INotifyPropertyChanged {
		private String _c4;
		private String _c2;
		private String _c1;
		private String _function;

		public static readonly DependencyProperty AuxiliaryContactTypeProperty =
			DependencyProperty.Register("AuxiliaryContactType", typeof(AuxiliaryDeviceType),
				typeof(AuxiliaryContactView), new FrameworkPropertyMetadata(AuxiliaryDeviceTypeOnChanged));

		public AuxiliaryDeviceType AuxiliaryContactType {
			get => (AuxiliaryDeviceType) GetValue(AuxiliaryContactTypeProperty);
			set => SetValue(AuxiliaryContactTypeProperty, value);
		}

		private static void AuxiliaryDeviceTypeOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if(d is not AuxiliaryContactView auxiliaryContactView)
				return;

			auxiliaryContactView.SetContactLabels();
			}

		public AuxiliaryContactView() {
			InitializeComponent();
			}

		private void SetContactLabels() {
			// The type must be non-null because Name is read directly. Names are matched exactly:
			// "SD" gives SD with 91, 92 and 94, while any unlisted name, such as "OF", falls to
			// the default of OF with 11, 12 and 14.
			switch(AuxiliaryContactType.Name) {
				// Only the first label differs from the default here; the function mark and the
				// other two labels match it.
				case "MX+OF":
					Function = "OF";
					C1 = "C2";
					C2 = "12";
					C4 = "14";
					break;
				case "SD":
					Function = "SD";
					C1 = "91";
					C2 = "92";
					C4 = "94";
					break;
				default:
					Function = "OF";
					C1 = "11";
					C2 = "12";
					C4 = "14";
					break;
				}
			}

		public String Function {
			get => _function;
			set {
				_function = value;
				OnPropertyChanged();
				}
			}

		public String C1 {
			get => _c1;
			set {
				_c1 = value;
				OnPropertyChanged();
				}
			}

		public String C2 {
			get => _c2;
			set {
				_c2 = value;
				OnPropertyChanged();
				}
			}

		public String C4 {
			get => _c4;
			set {
				_c4 = value;
				OnPropertyChanged();
				}
			}

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		#region NotifyPropertyChangedInvocatorAttribute

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] String propertyName = null) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}

		#endregion
		#endregion //INotifyPropertyChanged

		}
	}
