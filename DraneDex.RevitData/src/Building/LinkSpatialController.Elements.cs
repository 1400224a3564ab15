using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DraneDex.RevitData.Building
{
    public partial class LinkSpatialController
    {
        /// <summary>
        /// Places the new room or space at the link element's point placed by the link's transform,
        /// on its mapped level, and copies the link element's parameter values by name. Gives null
        /// when the element has no mapped level or no point.
        /// </summary>
        private SpatialElement CreateSpatialElement(SpatialElementType targetSpatialElementType, SpatialElement linkSpatialElement,
            IDictionary<ElementId, Level> idLinkElementLevel)
        {
            if (!idLinkElementLevel.TryGetValue(linkSpatialElement.Id, out var level) ||
                !(linkSpatialElement.Location is LocationPoint locationPoint))
                return null;

            var point = _revitLinkInstance.GetTotalTransform().OfPoint(locationPoint.Point);
            var spatialElement = CreateSpatialElement(targetSpatialElementType, level, new UV(point.X, point.Y));
            if (spatialElement == null)
                return null;

            foreach (Parameter sourceParameter in linkSpatialElement.Parameters)
            {
                var targetParameter = spatialElement.LookupParameter(sourceParameter.Definition.Name);
                if (targetParameter != null)
                    SetParameterValue(targetParameter, sourceParameter);
            }
            return spatialElement;
        }
    }
}
