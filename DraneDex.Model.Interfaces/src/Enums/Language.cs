namespace DraneDex.Model.Interfaces.Enums
{
  /// <summary>
  /// Язык
  /// </summary>
  public enum Language
  {
    /// <summary>
    /// Английский
    /// </summary>
    EN,

    /// <summary>
    /// Русский
    /// </summary>
    RU
  }
}
