/*
 * Maps surface foreground pattern setters onto the projection fill setters of
 * OverrideGraphicSettings. Each wrapper changes the projection fill color, pattern id or
 * visibility of the settings object it receives. Nothing is returned, because the change is made
 * on that object itself.
 */
namespace DraneDex.RevitAPIVersions.RevitObsolete
{
    using Autodesk.Revit.DB;

    public class OverrideGraphicSettings
    {
        public static void SetSurfaceForegroundPatternColor(Autodesk.Revit.DB.OverrideGraphicSettings overrideGraphicSettings, Color color)
        {
            overrideGraphicSettings.SetProjectionFillColor(color);
        }

        public static void SetSurfaceForegroundPatternId(Autodesk.Revit.DB.OverrideGraphicSettings overrideGraphicSettings, ElementId elementId)
        {
            overrideGraphicSettings.SetProjectionFillPatternId(elementId);
        }

        public static void SetSurfaceForegroundPatternVisible(Autodesk.Revit.DB.OverrideGraphicSettings overrideGraphicSettings, bool fillPatternVisible)
        {
            overrideGraphicSettings.SetProjectionFillPatternVisible(fillPatternVisible);
        }
    }
}
