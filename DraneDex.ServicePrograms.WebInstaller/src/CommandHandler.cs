namespace DraneDex.ServicePrograms.WebInstaller;

using System;
using System.Windows.Input;

/// <summary>
/// Command that runs CommandAction; CanExecuteFunc, when set, decides whether it can run.
/// </summary>
public class CommandHandler : ICommand
{
    public Func<bool> CanExecuteFunc { get; set; }

    public Action CommandAction { get; set; }

    public event EventHandler CanExecuteChanged
    {
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    public bool CanExecute(object parameter) => this.CanExecuteFunc?.Invoke() ?? true;

    public void Execute(object parameter) => this.CommandAction?.Invoke();
}
