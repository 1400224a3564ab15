namespace DraneDex.Model.Interfaces.Enums
{
  /// <summary>
  /// Combines filter rules; None stands for negation.
  /// </summary>
  public enum Logic
  {
    /// <summary>
    /// Логическое отрицание
    /// </summary>
    None,

    /// <summary>
    /// Логическое И
    /// </summary>
    And,

    /// <summary>
    /// Логическое ИЛИ
    /// </summary>
    Or
  }
}
