/*
 * Static slots through which code reaches this module's windows.
 */
using System.Windows;

namespace DraneDex.UI.LoadClassifications
{
    public static class WindowInstance
    {
        public static Window Window { get; set; }

        public static Window WindowImport { get; set; }
    }
}
