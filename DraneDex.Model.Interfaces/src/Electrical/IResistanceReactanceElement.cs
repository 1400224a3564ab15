/*
 * Four settable values, R0, R1, X0 and X1, plus a SetResistivityByMaterial operation for
 * implementing types.
 */
namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IResistanceReactanceElement
    {
        double R0 { get; set; }
        double R1 { get; set; }
        double X0 { get; set; }
        double X1 { get; set; }

        void SetResistivityByMaterial();
    }
}
