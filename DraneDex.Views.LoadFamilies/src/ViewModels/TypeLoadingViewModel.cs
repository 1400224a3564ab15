/*
 * Wraps one ITypeLoading item so a view can bind to it through a property and load, edit, delete
 * and update commands. Each command checks the item's state, then passes the action on to it. Edit
 * and Delete need a Yes from the user first, and Edit then closes the window. When TypeLoading is
 * null, every command stays disabled.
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
    public class TypeLoadingViewModel : BaseViewModel
    {
        private ITypeLoading _typeLoading;

        public TypeLoadingViewModel(ITypeLoading typeLoading)
        {
            TypeLoading = typeLoading;
        }

        public ITypeLoading TypeLoading { 
            get => _typeLoading; 
            // The value is stored before OnPropertyChanged is called. The command lambdas read
            // TypeLoading when they run, so they use the new item.
            set
            {
                _typeLoading = value;
                OnPropertyChanged(nameof(TypeLoading));
            } 
        }

        public ICommand LoadCommand 
        {
            get 
            {
                // A new handler is created on every read. Load is enabled only when IsLoaded is
                // exactly false. A null item gives null, which is not false, so the command stays
                // disabled.
                return new CommandHandler
                {
                    CanExecuteFunc = () => TypeLoading?.IsLoaded == false,
                    CommandAction = () =>
                    {
                        TypeLoading?.Load();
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
                    CanExecuteFunc = () => TypeLoading?.IsLoaded ?? false,
                    CommandAction = () =>
                    {
                        // Declining returns early, so Edit is skipped and the window stays open.
                        // On Yes, Edit runs first and the window closes afterwards.
                        if (!DialogHelper.Confirmation(DialogTexts.QuestionEditType))
                            return;

                        TypeLoading?.Edit();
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
                    CanExecuteFunc = () => TypeLoading?.IsLoaded ?? false ,
                    CommandAction = () =>
                    {
                        // Delete runs only when the user confirms the type-deletion question.
                        if(DialogHelper.Confirmation(DialogTexts.QuestionDeleteConduitType))
                            TypeLoading?.Delete();
                    }
                };
            }
        }

        public ICommand UpdateCommand
        {
            get
            {
                // Both parts must be true. For example, a loaded type with IsExistNewVersion false
                // keeps Update disabled.
                return new CommandHandler
                {
                    CanExecuteFunc = () => (TypeLoading?.IsLoaded ?? false) && TypeLoading?.IsExistNewVersion == true,
                    CommandAction = () =>
                    {
                        TypeLoading?.Update();
                    }
                };
            }
        }
    }
}
