namespace DraneDex.Model.Interfaces.Enums.Geometry
{
  /// <summary>
  /// Перпендикуляр к плоости.
  /// </summary>
  public enum NormalToPlane
  {
    /// <summary>
    /// Нормаль к плоскости YZ
    /// </summary>
    X,

    /// <summary>
    /// Нормаль к плоскости XZ
    /// </summary>
    Y,

    /// <summary>
    /// Нормаль к плоскости XY
    /// </summary>
    Z
  }
}
