// Stand-in for Revit's API: ChangePriority, with Revit's values.
namespace Autodesk.Revit.DB
{
    public enum ChangePriority
    {
        GridsLevelsReferencePlanes = 0,
        Structure = 1,
        FloorsRoofsStructuralWalls = 2,
        DoorsOpeningsWindows = 3,
        MEPAccessoriesFittingsSegmentsWires = 4,
        MEPFixtures = 5,
        MEPSystems = 6,
        RoomsSpacesZones = 7,
        Views = 8,
        Annotations = 9
    }
}
