// Stand-in for Revit's API: Level, a named elevation.
namespace Autodesk.Revit.DB
{
    public class Level : Element
    {
        public double Elevation { get; set; }

        public static Level Create(Document document, double elevation) =>
            document.AddElement(new Level { Elevation = elevation, Name = "Level " + elevation, Category = document.Settings.Categories.get_Item(BuiltInCategory.OST_Levels) });
    }
}
