namespace DraneDex.Model.Interfaces.Enums
{
  /// 
  /// Правило
  /// 
  public enum Rule
  {
    /// <summary>
    /// Равно
    /// </summary>
    Equals,

    /// <summary>
    /// Не равно
    /// </summary>
    DoesNotEqual,

    /// <summary>
    /// Больше
    /// </summary>
    IsGreaterThan,

    /// <summary>
    /// Больше или равно
    /// </summary>
    IsGreaterThanOrEqualTo,

    /// <summary>
    /// Меньше
    /// </summary>
    IsLessThan,

    /// <summary>
    /// Меньше или равно
    /// </summary>
    IsLessThanOrEqualTo,

    /// <summary>
    /// Содержит
    /// </summary>
    Contains,

    /// <summary>
    /// Не содержит
    /// </summary>
    DoesNotContain,

    /// <summary>
    /// Начинается с
    /// </summary>
    BeginsWith,

    /// <summary>
    /// Не начинается с
    /// </summary>
    DoesNotBeginWith,

    /// <summary>
    /// Заканчивается на
    /// </summary>
    EndsWith,

    /// <summary>
    /// Не заканчивается на
    /// </summary>
    DoesNotEndWith
  }
}
