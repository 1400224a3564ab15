using System;
using System.Windows.Input;

namespace DraneDex.Helpers.Common
{
    /// <summary>
    /// Command whose action takes the command parameter as <typeparamref name="T"/>; a parameter of
    /// another type (or none) is passed as default(T).
    /// </summary>
    public class CommandHandler<T> : ICommand
    {
        public Func<bool> CanExecuteFunc { get; set; }

        public Action<T> CommandAction { get; set; }

        /// <summary>WPF asks CanExecute again whenever it re-queries its commands.</summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => CanExecuteFunc?.Invoke() ?? true;

        public void Execute(object parameter) => CommandAction?.Invoke(parameter is T value ? value : default);
    }
}
