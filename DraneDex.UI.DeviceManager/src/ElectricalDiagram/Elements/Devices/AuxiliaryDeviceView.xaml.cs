/*
 * Draws the accessories attached to a device: up to two auxiliary contacts, a release with a
 * voltage mark, and a Ti24 part. Assigning AuxiliaryDeviceType runs a callback that reads the type
 * name twice, first for the contacts and then for the release. Every resulting flag and type
 * raises PropertyChanged for the markup. Combined names are split into single contact types
 * fetched by name from the shared devices manager.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DraneDex.Controllers;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.UI.DeviceManager.Interfaces;
using DraneDex.UI.DeviceManager.Properties;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices
{
	/// <summary>
	/// Interaction logic for AuxiliaryDeviceView.xaml
	/// </summary>
	public partial class AuxiliaryDeviceView : UserControl, IDeletedElement, INotifyPropertyChanged
	{
		public static readonly DependencyProperty AuxiliaryDeviceTypeProperty =
			DependencyProperty.Register("AuxiliaryDeviceType", typeof(AuxiliaryDeviceType), typeof(AuxiliaryDeviceView),
				new FrameworkPropertyMetadata(AuxiliaryDeviceTypeOnChanges));

		public AuxiliaryDeviceType AuxiliaryDeviceType {
			get => (AuxiliaryDeviceType) GetValue(AuxiliaryDeviceTypeProperty);
			set => SetValue(AuxiliaryDeviceTypeProperty, value);
		}

		/// <summary>
		/// Read from the static controller on every access rather than stored in the view.
		/// </summary>
		public IDevicesManager DevicesManager => SytaDorController.DevicesManager;

		private static void AuxiliaryDeviceTypeOnChanges(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Debug.WriteLine("AuxiliaryDeviceTypeOnChanges");

			if (d is not AuxiliaryDeviceView auxiliaryDeviceView)
				return;
			
			auxiliaryDeviceView.SetAuxiliaryDevice();
		}

		private void SetAuxiliaryDevice() {
			// Both passes run on every change, and each sets values only for the names it knows.
			// So "MX+OF" is handled by both: the first pass gives one contact of type MX+OF, and
			// the second gives a release marked "U>".
			Ti24 = false;
			AuxiliaryContact1 = false;
			AuxiliaryContact2 = false;
			UndervoltageRelease = false;
			SetAuxiliaryContacts();
			SetUndervoltageRelease();
		}

		private void SetAuxiliaryContacts() {
			// The type must be non-null because Name is read directly. Single names reuse the
			// assigned type for the first contact, while pairs fetch "OF" and "SD" from
			// DevicesManager; for example, "OF+SD" shows two contacts typed OF and then SD.
			switch (AuxiliaryDeviceType.Name) {
				case "MX+OF":
					AuxiliaryContact1 = true;
					AuxiliaryContactType1 = AuxiliaryDeviceType;
					break;
				case "OF":
					AuxiliaryContact1 = true;
					AuxiliaryContactType1 = AuxiliaryDeviceType;
					break;
				case "OF+OF":
					AuxiliaryContact1 = true;
					AuxiliaryContact2 = true;
					AuxiliaryContactType1 = DevicesManager.GetAuxiliaryDeviceType("OF");
					AuxiliaryContactType2 = DevicesManager.GetAuxiliaryDeviceType("OF");
					break;
				case "OF+SD":
					AuxiliaryContact1 = true;
					AuxiliaryContact2 = true;
					AuxiliaryContactType1 = DevicesManager.GetAuxiliaryDeviceType("OF");
					AuxiliaryContactType2 = DevicesManager.GetAuxiliaryDeviceType("SD");
					break;
				case "SD":
					AuxiliaryContact1 = true;
					AuxiliaryContactType1 = AuxiliaryDeviceType;
					break;
				// This name sets only the Ti24 flag and turns on no contact.
				case "OF+SD24":
					Ti24 = true;
					break;
				}
			}

		private void SetUndervoltageRelease() {
			// Names not listed here, such as the contact-only ones, change nothing about the
			// release.
			switch (AuxiliaryDeviceType.Name) {
				case "MN":
					UndervoltageRelease = true;
					UndervoltageReleaseFunction = "U<";
					break;
				case "MSU":
					UndervoltageRelease = true;
					UndervoltageReleaseFunction = "U>>";
					break;
				case "MX":
				case "MX+OF":
					UndervoltageRelease = true;
					UndervoltageReleaseFunction = "U>";
					break;
				}
			}

		/// <summary>
		/// Held as the interface so it can carry either the assigned type or one returned by the
		/// devices manager.
		/// </summary>
		private IAuxiliaryDeviceType _auxiliaryContactType1;
		public IAuxiliaryDeviceType AuxiliaryContactType1
		{
			get => _auxiliaryContactType1;
			set
			{
				_auxiliaryContactType1 = value;
				OnPropertyChanged();
			}
		}

		private IAuxiliaryDeviceType _auxiliaryContactType2;
		public IAuxiliaryDeviceType AuxiliaryContactType2
		{
			get => _auxiliaryContactType2;
			set
			{
				_auxiliaryContactType2 = value;
				OnPropertyChanged();
			}
		}


		private Boolean _auxiliaryContact1;
		public Boolean AuxiliaryContact1
		{
			get => _auxiliaryContact1;
			set
			{
				_auxiliaryContact1 = value;
				OnPropertyChanged();
			}
		}

		private Boolean _auxiliaryContact2;
		public Boolean AuxiliaryContact2
		{
			get => _auxiliaryContact2;
			set
			{
				_auxiliaryContact2 = value;
				OnPropertyChanged();
			}
		}

		private Boolean _undervoltageRelease;
		public Boolean UndervoltageRelease
		{
			get => _undervoltageRelease;
			set
			{
				_undervoltageRelease = value;
				OnPropertyChanged();
			}
		}

		private String _undervoltageReleaseFunction;
		public String UndervoltageReleaseFunction
		{
			get => _undervoltageReleaseFunction;
			set
			{
				_undervoltageReleaseFunction = value;
				OnPropertyChanged();
			}
		}

		private Boolean _ti24;

		public Boolean Ti24
		{
			get => _ti24;
			set
			{
				_ti24 = value;
				OnPropertyChanged();
			}
		}

		public AuxiliaryDeviceView()
		{
			InitializeComponent();

			// Starts with every part off and raises a notification for each, so the markup begins
			// from a known state before any type is assigned.
			Ti24 = false;
			AuxiliaryContact1 = false;
			AuxiliaryContact2 = false;
			UndervoltageRelease = false;
		}

		#region IDeletedElement

		public void RemoveFromOwner(Control control)
		{

		}

		#endregion //IDeletedElement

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
