namespace DraneDex.Model.Interfaces.Enums
{
  /// <summary>
  /// Страна
  /// </summary>
  public enum Country
  {
    /// <summary>
    /// Country setting the code selects by.
    /// </summary>
    SCHINT,

    RUS
  }
}
