namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// Количество фаз
  /// </summary>
  public enum PhasesNumber
  {
    /// <summary>
    /// Numeric values equal the phase count; zero means undefined.
    /// </summary>
    Undefined = 0,

    One = 1,

    Two = 2,

    Three = 3
  }
}
