// Stand-in for Revit's API: Connector of an element.
namespace Autodesk.Revit.DB
{
    public class Connector
    {
        public Connector(Element owner)
        {
            Owner = owner;
        }

        public Element Owner { get; }

        public int Id { get; set; }

        public Domain Domain { get; set; } = Domain.DomainElectrical;
    }
}
