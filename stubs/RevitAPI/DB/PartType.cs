// Stand-in for Revit's API: PartType, the part type of a MEP family (parameter FAMILY_CONTENT_PART_TYPE).
namespace Autodesk.Revit.DB
{
    public enum PartType
    {
        Undefined = 0,
        Transformer = 15,
        OtherPanel = 17,
        PanelBoard = 14,
        SwitchBoard = 16
    }
}
