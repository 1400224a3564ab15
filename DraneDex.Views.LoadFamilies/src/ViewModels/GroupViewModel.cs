/*
 * Wraps one IGroupLoading so a view can bind load, delete and update commands that pass straight
 * to it. The group is set once in the constructor and has no setter, so no change notification is
 * needed. Load is enabled only when IsLoaded is false, while Delete and Update depend on
 * IsAnyLoaded, so they can act on a group that only some members have loaded.
 */
using System.Windows.Input;
using DraneDex.Helpers.Common;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.Views.LoadFamilies.Helpers;

namespace DraneDex.Views.LoadFamilies.ViewModels
{
    public class GroupViewModel : BaseViewModel
    {
        public GroupViewModel(IGroupLoading groupLoading) => GroupLoading = groupLoading;

        public IGroupLoading GroupLoading { get; }

        public ICommand LoadCommand
        {
            get 
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => GroupLoading?.IsLoaded == false,
                    CommandAction = () =>
                    {
                        GroupLoading?.Load();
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
                    CanExecuteFunc = () => GroupLoading?.IsAnyLoaded ?? false,
                    CommandAction = () =>
                    {
                        // The user must answer Yes before Delete runs on the group. Answering No
                        // does nothing.
                        if(DialogHelper.Confirmation(DialogTexts.QuestionDeleteFamilies))
                            GroupLoading?.Delete();
                    }
                };
            }
        }

        public ICommand UpdateCommand
        {
            get
            {
                // Update also needs IsExistNewVersion to be true. A null group disables it through
                // ?? false.
                return new CommandHandler
                {
                    CanExecuteFunc = () => (GroupLoading?.IsAnyLoaded ?? false) && GroupLoading?.IsExistNewVersion == true,
                    CommandAction = () =>
                    {
                        GroupLoading?.Update();
                    }
                };
            }
        }
    }
}
