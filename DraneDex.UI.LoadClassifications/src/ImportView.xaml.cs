/*
 * Lets the user pick load classifications from a source obtained through the owning window and
 * merge them into existing collections. The constructor keeps the existing load classifications,
 * the demand factors and the window. It loads candidate classifications and binds them through
 * ImportViewModel. The import button passes the selection, the existing collections and the window
 * to ImportLoadClassificationsManager.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitManagers.Elements;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.LoadClassifications
{
    public partial class ImportView : UserControl
    {
        private readonly ObservableCollection<ILoadClassification> _existLoadClassifications;
        private readonly ObservableCollection<IDemandFactor> _existDemandFactors;
        private readonly Window _window;

        public ImportView(ObservableCollection<ILoadClassification> existLoadClassifications, ObservableCollection<IDemandFactor> existDemandFactors, Window window)
        {
            _existLoadClassifications = existLoadClassifications;
            _existDemandFactors = existDemandFactors;
            _window = window;
            InitializeComponent();
            // Candidates are fetched before the view model exists, and the list shows whatever
            // collection the manager returns.
            ObservableCollection<ILoadClassification> loadClassifications = ImportLoadClassificationsManager.GetLoadClassifications(window);
            var viewModel = new ImportViewModel(loadClassifications);
            DataContext = viewModel;
        }

        private void ButtonImport_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ObservableCollection<ILoadClassification> loadClassifications = new ObservableCollection<ILoadClassification>();
                // SelectedItems is untyped, so each item is cast; an item that is not an
                // ILoadClassification throws here, is caught below and nothing is imported.
                foreach (object selectedItem in ListBoxLoadClassifications.SelectedItems)
                    loadClassifications.Add((ILoadClassification)selectedItem);

                ImportLoadClassificationsManager.ImportLoadClassifications(_existLoadClassifications, _existDemandFactors, loadClassifications, _window);
            }
            catch (Exception exception)
            {
                // Failures are only logged; this handler shows the user no message.
                Logger.Error(exception);
            }
        }
    }
}
