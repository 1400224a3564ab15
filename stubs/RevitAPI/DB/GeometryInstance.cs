// Stand-in for Revit's API: GeometryInstance, a family symbol's geometry placed in an instance.
namespace Autodesk.Revit.DB
{
    public class GeometryInstance : GeometryObject
    {
        private readonly GeometryElement _symbolGeometry;

        internal GeometryInstance(GeometryElement symbolGeometry)
        {
            _symbolGeometry = symbolGeometry;
        }

        public GeometryElement GetSymbolGeometry() => _symbolGeometry;
    }
}
