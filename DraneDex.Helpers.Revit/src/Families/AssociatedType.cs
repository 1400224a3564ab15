namespace DraneDex.Helpers.Revit.Families
{
    /// <summary>
    /// How a connector's parameter gets its value in the family: its own value, an instance or
    /// type parameter it is associated with, or a formula.
    /// </summary>
    public enum AssociatedType
    {
        Self,
        Instance,
        InstanceToType,
        TypeFormula,
        InstanceFormula
    }
}
