// Stand-in for Revit's API: Color.
namespace Autodesk.Revit.DB
{
    public class Color
    {
        public Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        /// <summary>
        /// Red, Green and Blue are read-only here, unlike Revit.
        /// </summary>
        public byte Red { get; }

        public byte Green { get; }

        public byte Blue { get; }
    }
}
