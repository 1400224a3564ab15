/*
 * Loads the window's XAML, then stores its Close method in the view model's static CloseAction,
 * with the same exception handling as the view.
 */
using System;
using System.IO;
using System.Windows;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.CopyRoomsAndSpaces {

	/// <summary>
	/// Interaktionslogik für "CopyRoomsAndSpacesWindow.xaml"
	/// </summary>
	public partial class CopyRoomsAndSpacesWindow : Window {

		public CopyRoomsAndSpacesWindow() {

			try {

				InitializeComponent();
				// Being static, each new window overwrites the previous window's Close.
				CopyRoomsAndSpacesViewModel.CloseAction = new Action(Close);
			} catch (FileLoadException) {
			} catch (FileNotFoundException) {
			} catch (Exception ex) {

				Logger.Error(ex);
			}
		}
	}
}
