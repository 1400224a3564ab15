/*
 * Wraps one IFamilyLoading item so a view can bind to it through a property and four commands.
 * Each command checks the item's state before it enables itself, then passes the action on to the
 * item. Edit and Delete ask the user through DialogHelper first, and Edit also closes the window
 * after it runs. A null item disables every command.
 */
using System.Windows.Input;
using DraneDex.Helpers.Common;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.Views.LoadFamilies.Helpers;
using DraneDex.Views.ViewController;

namespace DraneDex.Views.LoadFamilies.ViewModels
{
    public class FamilyLoadingViewModel : BaseViewModel
    {
        private IFamilyLoading _familyLoading;

        public FamilyLoadingViewModel(IFamilyLoading familyLoading)
        {
            FamilyLoading = familyLoading;
        }

        public IFamilyLoading FamilyLoading
        { 
            get => _familyLoading;
            // The value is stored before OnPropertyChanged is called. The command lambdas read
            // FamilyLoading each time they run, so they act on the new item.
            set 
            {
                _familyLoading = value;
                OnPropertyChanged(nameof(FamilyLoading));
            }
        }

        public ICommand LoadCommand
        {
			get
            { 
                // A new handler is built each time the property is read. Load is enabled only when
                // IsLoaded is false. With a null item the check gives null, which does not equal
                // false, so the command stays disabled.
                return new CommandHandler
                {
                    CanExecuteFunc = () => FamilyLoading?.IsLoaded == false,
                    CommandAction = () =>
                    {
                        FamilyLoading?.Load();
                    }
                };
            }
        }

        public ICommand EditCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => FamilyLoading?.IsLoaded ?? false,
                    CommandAction = () =>
                    {
                        // If the user declines, the method returns before Edit, so nothing changes
                        // and the window stays open. On Yes, Edit runs before the window is
                        // closed.
                        if (!DialogHelper.Confirmation(DialogTexts.QuestionEditType))
                            return;

                        FamilyLoading?.Edit();
                        WindowController.CloseWindow();
                    }
                };
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => FamilyLoading?.IsLoaded ?? false,
                    CommandAction = () =>
                    {
                        // Delete runs only after the user confirms with Yes.
                        if (DialogHelper.Confirmation(DialogTexts.QuestionDeleteFamily))
                            FamilyLoading?.Delete();
                    }
                };
            }
        }

        public ICommand UpdateCommand
        {
            get
            {
                // Both conditions must hold. A loaded item with no newer version, or an unloaded
                // item, leaves Update disabled.
                return new CommandHandler
                {
                    CanExecuteFunc = () => (FamilyLoading?.IsLoaded ?? false) && FamilyLoading?.IsExistNewVersion == true,
                    CommandAction = () =>
                    {
                        FamilyLoading?.Update();
                    }
                };
            }
        }
    }
}
