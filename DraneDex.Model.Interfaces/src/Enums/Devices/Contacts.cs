/*
 * Contact sets with explicit values: NO1 to NO4 are 1 to 4 and NC1 to NC4 are 5 to 8. The
 * Description text is the display form.
 */
using System.ComponentModel;

namespace DraneDex.Model.Interfaces.Enums.Devices
{
  /// <summary>
  /// Контакты.
  /// Порядок согласован с Revit'ом.
  /// </summary>
  public enum Contacts
  {
    [Description("1NO")]
    NO1 = 1,

    [Description("2NO")]
    NO2,

    [Description("3NO")]
    NO3,

    [Description("4NO")]
    NO4,

    [Description("1NC")]
    NC1,

    [Description("2NC")]
    NC2,

    [Description("3NC")]
    NC3,

    [Description("4NC")]
    NC4
  }
}
