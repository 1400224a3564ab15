namespace DraneDex.Model.Interfaces.Enums.Devices
{
  /// <summary>
  /// Конструктивный тип шасси.
  /// </summary>
  public enum ModuleType
  {
    /// <summary>
    /// Zero means undefined; later members follow in order, so adding one in the middle shifts the
    /// stored values.
    /// </summary>
    Undefined = 0,

    /// <summary>
    /// 9 мм.
    /// </summary>
    Mm9,

    /// <summary>
    /// 250 А.
    /// </summary>
    Amp250,

    /// <summary>
    /// 630 А.
    /// </summary>
    Amp630,

    /// <summary>
    /// 800 А.
    /// </summary>
    Amp800,

    /// <summary>
    /// 1000 А.
    /// </summary>
    Amp1000,

    /// <summary>
    /// 1250 А.
    /// </summary>
    Amp1250,

    /// <summary>
    /// 1600 А.
    /// </summary>
    Amp1600,

    /// <summary>
    /// 2000 А.
    /// </summary>
    Amp2000,

    /// <summary>
    /// 2500 А.
    /// </summary>
    Amp2500,

    /// <summary>
    /// 3200 А.
    /// </summary>
    Amp3200
  }
}
