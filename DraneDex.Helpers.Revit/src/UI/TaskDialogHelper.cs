/*
 * Shows a Revit TaskDialog titled with AppInfo.Name, with the message as main instruction and an
 * error or warning icon. It returns the common button the user pressed. ShowError defaults to a
 * single OK button, while ShowWarning always needs the buttons passed in.
 */
using Autodesk.Revit.UI;
using DraneDex.Resources.Common;

namespace DraneDex.Helpers.Revit.UI
{
    /// <summary>
    /// Revit task dialogs titled with the add-in's name.
    /// </summary>
    public static class TaskDialogHelper
    {
        public static TaskDialogResult ShowError(string message, TaskDialogCommonButtons buttons = TaskDialogCommonButtons.Ok) =>
            Show(message, buttons, TaskDialogIcon.TaskDialogIconError);

        public static TaskDialogResult ShowWarning(string message, TaskDialogCommonButtons buttons) =>
            Show(message, buttons, TaskDialogIcon.TaskDialogIconWarning);

        private static TaskDialogResult Show(string message, TaskDialogCommonButtons buttons, TaskDialogIcon icon)
        {
            var taskDialog = new TaskDialog(AppInfo.Name)
            {
                MainInstruction = message,
                CommonButtons = buttons,
                MainIcon = icon
            };
            return taskDialog.Show();
        }
    }
}
