namespace DraneDex.Model.Interfaces.Enums
{
  /// 
  /// Размер изображения
  /// 
  public enum ImageSize
  {
    /// <summary>
    /// Icon size in pixels, 16 or 32.
    /// </summary>
    Image16x16,

    Image32x32
  }
}
