/*
 * Forwards the surface foreground pattern color, fill pattern id and visibility to a Revit
 * override graphic settings object. Each call changes the object it is given and returns nothing.
 */
using Autodesk.Revit.DB;

namespace DraneDex.RevitAPIVersions.RevitRelevant
{
    public class OverrideGraphicSettings
    {
        public static void SetSurfaceForegroundPatternColor(Autodesk.Revit.DB.OverrideGraphicSettings overrideGraphicSettings, Color color)
        {
            overrideGraphicSettings.SetSurfaceForegroundPatternColor(color);
        }

        /// <summary>
        /// The id is passed through unchecked, so it should name a fill pattern element.
        /// </summary>
        public static void SetSurfaceForegroundPatternId(Autodesk.Revit.DB.OverrideGraphicSettings overrideGraphicSettings, ElementId elementId)
        {
            overrideGraphicSettings.SetSurfaceForegroundPatternId(elementId);
        }

        public static void SetSurfaceForegroundPatternVisible(Autodesk.Revit.DB.OverrideGraphicSettings overrideGraphicSettings, bool fillPatternVisible)
        {
            overrideGraphicSettings.SetSurfaceForegroundPatternVisible(fillPatternVisible);
        }
    }
}
