/*
 * Shows an ImportView for the given load classifications and demand factors in a window, and keeps
 * WindowInstance.WindowImport pointing at this window from construction until it closes.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common.UserInterface;
using System.Collections.ObjectModel;
using System.Windows;
using System;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.LoadClassifications
{
    public class WindowImport : Window
    {
        public WindowImport(string name,
                            ObservableCollection<ILoadClassification> existLoadClassifications,
                            ObservableCollection<IDemandFactor> existDemandFactors)
        {
            // Errors during setup are logged and swallowed, so a window is still returned,
            // possibly without content or the close handler.
            try
            {
                WindowInstance.WindowImport = this;
                var importView = new ImportView(existLoadClassifications, existDemandFactors, this);

                Content = importView;
                MinHeight = 300;
                MinWidth = 200;
                Title = WindowTitles.ImportLoadClassifications;

                Closed += (sender, e) => { Destroy(); };
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private static void Destroy()
        {
            WindowInstance.WindowImport = null;
        }
    }
}
