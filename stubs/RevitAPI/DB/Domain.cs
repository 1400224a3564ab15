// Stand-in for Revit's API: Domain of a connector, with Revit's values.
namespace Autodesk.Revit.DB
{
    public enum Domain
    {
        DomainUndefined = 0,
        DomainHvac = 1,
        DomainPiping = 2,
        DomainElectrical = 3,
        DomainCableTrayConduit = 4
    }
}
