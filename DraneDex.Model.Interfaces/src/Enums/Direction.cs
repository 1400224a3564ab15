namespace DraneDex.Model.Interfaces.Enums
{
  /// 
  /// Направление
  /// 
  public enum Direction
  {
    /// <summary>
    /// Вправо
    /// </summary>
    Right,

    /// <summary>
    /// Влево
    /// </summary>
    Left,

    /// <summary>
    /// Вверх
    /// </summary>
    Up,

    /// <summary>
    /// Вниз
    /// </summary>
    Down
  }
}
