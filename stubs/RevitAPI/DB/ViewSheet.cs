// Stand-in for Revit's API: ViewSheet.
namespace Autodesk.Revit.DB
{
    public class ViewSheet : View
    {
        public string SheetNumber { get; set; } = "";

        public override ViewType ViewType => ViewType.DrawingSheet;

        // A new sheet, numbered after the sheets there are, with an instance of the title block type on it.
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            var number = new FilteredElementCollector(document).OfClass(typeof(ViewSheet)).ToElements().Count + 1;
            var sheet = document.AddElement(new ViewSheet { Name = "Sheet " + number, SheetNumber = number.ToString(), Category = document.Settings.Categories.get_Item(BuiltInCategory.OST_Sheets) });
            if (document.GetElement(titleBlockTypeId) is FamilySymbol titleBlockType)
                document.Create.NewFamilyInstance(XYZ.Zero, titleBlockType, sheet);
            return sheet;
        }
    }
}
