// Stand-in for Revit's API: TaskDialog; it writes its text to the console and returns the default result.
using System;

namespace Autodesk.Revit.UI
{
    public class TaskDialog
    {
        public TaskDialog(string title)
        {
            Title = title;
        }

        public string Title { get; set; }

        public string MainInstruction { get; set; }

        public string MainContent { get; set; }

        public TaskDialogIcon MainIcon { get; set; }

        public TaskDialogCommonButtons CommonButtons { get; set; } = TaskDialogCommonButtons.Close;

        public TaskDialogResult DefaultButton { get; set; } = TaskDialogResult.None;

        public static TaskDialogResult Show(string title, string mainInstruction) =>
            new TaskDialog(title) { MainInstruction = mainInstruction }.Show();

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons) =>
            new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();

        public TaskDialogResult Show()
        {
            Console.WriteLine($"[{Title}] {MainInstruction} {MainContent}".TrimEnd());
            // Unlike Revit, this never waits for a click: Yes | No gives Yes, the lowest flag set,
            // parsed by name to TaskDialogResult 6; None falls through to Close.
            if (DefaultButton != TaskDialogResult.None) return DefaultButton;
            // Without a default Revit answers with the first of the common buttons.
            foreach (TaskDialogCommonButtons button in Enum.GetValues(typeof(TaskDialogCommonButtons)))
                if (button != TaskDialogCommonButtons.None && CommonButtons.HasFlag(button))
                    return (TaskDialogResult)Enum.Parse(typeof(TaskDialogResult), button.ToString());
            return TaskDialogResult.Close;
        }
    }
}
