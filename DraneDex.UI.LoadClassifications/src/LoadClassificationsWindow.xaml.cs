/*
 * Wraps the editor view in a window that applies the view's pending changes when it closes. It
 * also publishes its Close method through a static action so other code can close it.
 */
using System;
using System.Windows;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.LoadClassifications
{
    public partial class LoadClassificationsWindow : Window
    {
        /// <summary>
        /// Static, so each newly constructed window replaces it with its own Close.
        /// </summary>
        public static Action CloseAction { get; set; }

        public void ApplyChanges()
        {
            LoadClassificationsView.ApplyChangesAction?.Invoke();
        }

        public LoadClassificationsWindow()
        {
            try
            {
                CloseAction = Close;
                // The handler is attached before InitializeComponent; ApplyChanges skips the call
                // when the view has no action set.
                Closed += (o, e) => ApplyChanges();
                InitializeComponent();
            }
            catch (System.IO.FileLoadException)
            {
                // ignorieren
            }
            catch (System.IO.FileNotFoundException)
            {
                // ignorieren
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }
    }
}
