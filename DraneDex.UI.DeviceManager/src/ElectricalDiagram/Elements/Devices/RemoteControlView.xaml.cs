/*
 * Draws a remote control part whose Ti24 and locked contact markings are switched by two
 * dependency properties, both defaulting to false. It also exposes the OF auxiliary contact type
 * for its markup to use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.UI.DeviceManager.Interfaces;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices
{
	/// <summary>
	/// Interaction logic for RemoteControlView.xaml
	/// </summary>
	public partial class RemoteControlView : UserControl, IDeletedElement
	{
		public static readonly DependencyProperty Ti24Property =
			DependencyProperty.Register("Ti24", typeof(Boolean), typeof(RemoteControlView), new PropertyMetadata(false));

		public Boolean Ti24 {
			get => (Boolean) GetValue(Ti24Property);
			set => SetValue(Ti24Property, value);
		}

		public static readonly DependencyProperty LockedContactProperty = 
			DependencyProperty.Register("LockedContact", typeof(Boolean), typeof(RemoteControlView),
				new PropertyMetadata(false));

		public Boolean LockedContact
		{
			get => (Boolean) GetValue(LockedContactProperty);
			set => SetValue(LockedContactProperty, value);
		}

		/// <summary>
		/// Looked up by name from the shared devices manager on every read, not cached.
		/// </summary>
		public IAuxiliaryDeviceType OF => SytaDorController.DevicesManager.GetAuxiliaryDeviceType("OF");

		public RemoteControlView()
		{
			InitializeComponent();
		}

		#region IDeletedElement

		public void RemoveFromOwner(Control control)
		{
		}

		#endregion //IDeletedElement
	}
}
