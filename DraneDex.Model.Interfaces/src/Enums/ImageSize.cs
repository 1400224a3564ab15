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

    Image32x32,

    /// <summary>
    /// Tree and list items; drawn from the 32x32 images.
    /// </summary>
    Medium
  }
}
