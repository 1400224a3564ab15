// Stand-in for Revit's API: FillPatternElement.
namespace Autodesk.Revit.DB
{
    public class FillPatternElement : Element
    {
        private FillPattern _fillPattern = new FillPattern();

        public FillPattern GetFillPattern() => _fillPattern;
    }
}
