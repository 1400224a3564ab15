/*
 * Loads the control's XAML and sets a new CopyRoomsAndSpacesViewModel as its data context.
 * File-load and file-not-found failures are silently swallowed; any other exception is logged.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.CopyRoomsAndSpaces {

	/// <summary>
	/// Interaktionslogik für CopyRoomsAndSpacesView.xaml
	/// </summary>
	public partial class CopyRoomsAndSpacesView : UserControl {

		public CopyRoomsAndSpacesView() {

			try {

				InitializeComponent();
				// Skipped if InitializeComponent throws, leaving the control without a data
				// context.
				this.DataContext = new CopyRoomsAndSpacesViewModel();

			} catch (FileLoadException) {
			} catch (FileNotFoundException) {
			} catch (Exception ex) {

				Logger.Error(ex);
			}
		}
	}
}
