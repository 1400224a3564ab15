/*
 * Builds a fixed-size dialog that hosts an EditStringView for naming or renaming a string, and
 * records the open dialog in a static slot that is cleared when it closes. The view receives this
 * window and its Close method, and Result and Value have internal setters. Result starts false and
 * Value starts at the default, so those values stand unless something in the assembly sets them
 * before closing.
 */
using System.Collections.Generic;
using System.Windows;
using EditStringResources = DraneDex.UI.Helpers.Resources.EditString;

namespace DraneDex.UI.Helpers.Controls.EditString
{
    /// <summary>
    /// Holds the most recently constructed EditStringWindow; each constructor overwrites it and any
    /// window's close sets it to null.
    /// </summary>
    public static class WindowInstance
    {
        public static Window Window { get; set; }
    }

    public enum EditStringWindowMode
    {
        Name,
        Rename
    }

    public class EditStringWindow : Window
    {
        private const string WindowName = "EditString";

        public bool Result { get; internal set; }
        public string Value { get; internal set; }

        private static readonly IDictionary<EditStringWindowMode, string> WindowTitleNames
            = new Dictionary<EditStringWindowMode, string>
            {
                [EditStringWindowMode.Name] = EditStringResources.Name,
                [EditStringWindowMode.Rename] = EditStringResources.Rename,
            };

        public EditStringWindow(
            EditStringWindowMode mode,
            string defaultValue,
            IList<string> existTexts = default(IList<string>))
            {
                WindowInstance.Window = this;

                Result = false;
                Value = defaultValue;
                Content = new EditStringView(this, Close, mode, defaultValue, existTexts);
                ResizeMode = ResizeMode.NoResize;
                // Name mode gets height 145; Rename mode gets 180.
                Height = EditStringWindowMode.Name == mode ? 145 : 180;

                // A mode missing from the table leaves Title unset.
                if (WindowTitleNames.ContainsKey(mode)) Title = WindowTitleNames[mode];

                Closed += (sender, e) => { Destroy(); };
            }

        private static void Destroy()
        {
            WindowInstance.Window = null;
        }
    }
}
