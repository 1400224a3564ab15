/*
 * Holds the load classifications offered for import. Replacing the collection raises a property
 * change so bindings pick up the new instance, while adds and removes inside it are reported by
 * the ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.View.Base.ViewModels;

namespace DraneDex.UI.LoadClassifications
{
    public sealed class ImportViewModel : BaseViewModel
    {
        private ObservableCollection<ILoadClassification> _loadClassifications;

        public ImportViewModel(ObservableCollection<ILoadClassification> loadClassifications)
        {
            LoadClassifications = loadClassifications;
        }

        public ObservableCollection<ILoadClassification> LoadClassifications
        {
            get => _loadClassifications;
            set
            {
                _loadClassifications = value;
                OnPropertyChanged();
            }
        }
    }
}
