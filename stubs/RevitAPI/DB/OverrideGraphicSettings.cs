// Stand-in for Revit's API: OverrideGraphicSettings, keeping the fill/pattern overrides set on it under both the old and the new names.
namespace Autodesk.Revit.DB
{
    public class OverrideGraphicSettings
    {
        public Color SurfaceForegroundPatternColor { get; private set; }

        public ElementId SurfaceForegroundPatternId { get; private set; } = ElementId.InvalidElementId;

        public bool IsSurfaceForegroundPatternVisible { get; private set; } = true;

        public OverrideGraphicSettings SetSurfaceForegroundPatternColor(Color color)
        {
            SurfaceForegroundPatternColor = color;
            return this;
        }

        public OverrideGraphicSettings SetSurfaceForegroundPatternId(ElementId fillPatternId)
        {
            SurfaceForegroundPatternId = fillPatternId;
            return this;
        }

        public OverrideGraphicSettings SetSurfaceForegroundPatternVisible(bool fillPatternVisible)
        {
            IsSurfaceForegroundPatternVisible = fillPatternVisible;
            return this;
        }

        public bool Halftone { get; private set; }

        public Color ProjectionLineColor { get; private set; }

        public OverrideGraphicSettings SetHalftone(bool halftone)
        {
            Halftone = halftone;
            return this;
        }

        public OverrideGraphicSettings SetProjectionLineColor(Color color)
        {
            ProjectionLineColor = color;
            return this;
        }

        public OverrideGraphicSettings SetProjectionFillColor(Color color) => SetSurfaceForegroundPatternColor(color);

        public OverrideGraphicSettings SetProjectionFillPatternId(ElementId fillPatternId) => SetSurfaceForegroundPatternId(fillPatternId);

        public OverrideGraphicSettings SetProjectionFillPatternVisible(bool fillPatternVisible) => SetSurfaceForegroundPatternVisible(fillPatternVisible);
    }
}
