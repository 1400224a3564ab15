/*
 * Supplies a command that confirms input in a control. It moves keyboard focus to the next element
 * and then back to the control, so bindings that update when focus is lost push their value.
 */
using System;
using System.Windows.Input;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Helpers.Common;
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.Resources.View.Commands
{
    public class ControlCommands
    {
        /// <summary>
        /// Each read of this property builds a new CommandHandler. Parameters that are not a
        /// Control are ignored, and exceptions are logged instead of rethrown.
        /// </summary>
        public static ICommand ControlApplyCommand => new CommandHandler
        {
            CanExecuteFunc = () => true,
            ParameterCommandAction = (obj) =>
            {
                try
                {
                    if (!(obj is Control control))
                        return;

                    control.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    control.Focus();
                }
                catch(Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        };
    }
}
