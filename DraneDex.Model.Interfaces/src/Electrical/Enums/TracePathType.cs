namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// Тип трассы.
  /// </summary>
  public enum TracePathType
  {
    /// <summary>
    /// По кабельным лоткам в качестве трасс по умолчанию.
    /// </summary>
    ByCableTrayConduit,

    /// <summary>
    /// По элементу.
    /// </summary>
    ByElement
  }
}
