using System.ComponentModel;

namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// Режим задания жил кабеля.
  /// </summary>
  public enum CableCoresMode
  {
    /// <summary>
    /// The Description text is the label shown for each mode.
    /// </summary>
    [Description("N, PE")]
    NandPE,

    [Description("N / PE / PEN")]
    NorPE
  }
}
