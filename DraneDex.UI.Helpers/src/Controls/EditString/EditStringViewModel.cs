/*
 * Drives a single-value edit dialog. The constructor sets labels, editability and initial values
 * by mode. The OK command checks the entered value against a list of taken names before closing.
 * The host must set CloseAction, and may set EditStringWindow, before OK runs, because the command
 * writes its result to that window and then invokes CloseAction. Property setters raise change
 * notifications so bound controls refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DraneDex.Helpers.Common;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.Helpers.Resources;

namespace DraneDex.UI.Helpers.Controls.EditString
{
    public sealed class EditStringViewModel : INotifyPropertyChanged
    {
        private readonly string _defaultValue;
        private readonly IList<string> _existTexts;
        private string _label;
        private string _newLabel;
        private string _text;
        private string _newText;
        private bool _isEnabledText;
        private bool _isRename;
        public System.Action CloseAction { get; set; }

        public EditStringWindow EditStringWindow { get; set; }

        public EditStringViewModel(EditStringWindowMode mode, string defaultValue, IList<string> existTexts)
        {
            _defaultValue = defaultValue;
            _existTexts = existTexts;

            switch (mode)
            {
                case EditStringWindowMode.Name:
                    IsEnabledText = true;
                    Label = Resources.EditString.Name;
                    Text = defaultValue;
                    IsRename = false;
                    break;
                case EditStringWindowMode.Rename:
                    // In Rename mode the original value is shown read-only in Text, and the user
                    // edits NewText; both start at defaultValue.
                    IsEnabledText = false;
                    Label = Resources.EditString.Old;
                    NewLabel = Resources.EditString.New;
                    Text = defaultValue;
                    NewText = defaultValue;
                    IsRename = true;
                    break;
            }
        }

        public string Label
        {
            get => _label;
            set { _label = value; OnPropertyChanged(); }
        }

        public string NewLabel
        {
            get => _newLabel;
            set { _newLabel = value; OnPropertyChanged(); }
        }

        public string Text
        {
            get => _text;
            set { _text = value; OnPropertyChanged(); }
        }

        public string NewText
        {
            get => _newText;
            set { _newText = value; OnPropertyChanged(); }
        }

        public bool IsEnabledText
        {
            get => _isEnabledText;
            set { _isEnabledText = value; OnPropertyChanged(); }
        }

        public bool IsRename
        {
            get => _isRename;
            set { _isRename = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// A new command object is built on every read of this property, and it can always execute.
        /// </summary>
        public ICommand OkCommand => new CommandHandler
        {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
                try
                {
                    // Rename mode validates the edited NewText, while Name mode validates Text
                    // itself.
                    var text = IsRename ? NewText : Text;

                    // A null list skips the duplicate check, so any value is accepted.
                    if (_existTexts?.Contains(text) == true)
                    {
                        // An unchanged value is accepted even though it is in the list: Result is
                        // set true but Value is left unwritten. For example, with defaultValue "A"
                        // and list {"A","B"}, entering "A" closes the dialog and entering "B"
                        // shows the warning.
                        if (text == _defaultValue)
                        {
                            if (EditStringWindow != null)
                                EditStringWindow.Result = true;

                            CloseAction();
                        }
                        else
                        {
                            // The dialog stays open after the warning, so the user can change the
                            // value and press OK again.
                            System.Windows.MessageBox.Show(WindowInstance.Window, Resources.EditString.ErrorDuplicateNameText ?? string.Empty,
                                Resources.EditString.ErrorDuplicateName, System.Windows.MessageBoxButton.OK);
                        }
                    }
                    else
                    {
                        if (EditStringWindow != null)
                        {
                            EditStringWindow.Result = true;
                            EditStringWindow.Value = text;
                        }

                        CloseAction();
                    }
                }
                catch (System.Exception exception)
                {
                    // Exceptions from validation, the message box or CloseAction are logged here
                    // and not rethrown.
                    Logger.Error(exception);
                }
            }
        };

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so each setter above raises its
        /// own change notification.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
