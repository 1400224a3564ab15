using DraneDex.Helpers.Common;

namespace DraneDex.Resources.View.Base.ViewModels
{
    /// <summary>
    /// Base of the view models: PropertyChanged and OnPropertyChanged come from NotifyPropertyChanged.
    /// </summary>
    public abstract class BaseViewModel : NotifyPropertyChanged
    {
    }
}
