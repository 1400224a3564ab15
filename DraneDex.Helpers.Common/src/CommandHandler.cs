using System;
using System.Windows.Input;

namespace DraneDex.Helpers.Common
{
    /// <summary>
    /// Command whose availability and action are set as delegates. Execute runs CommandAction and
    /// ParameterCommandAction (with the command parameter), whichever are set.
    /// </summary>
    public class CommandHandler : ICommand
    {
        public Func<bool> CanExecuteFunc { get; set; }

        public Action CommandAction { get; set; }

        public Action<object> ParameterCommandAction { get; set; }

        /// <summary>WPF asks CanExecute again whenever it re-queries its commands.</summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => CanExecuteFunc?.Invoke() ?? true;

        public void Execute(object parameter)
        {
            CommandAction?.Invoke();
            ParameterCommandAction?.Invoke(parameter);
        }
    }
}
