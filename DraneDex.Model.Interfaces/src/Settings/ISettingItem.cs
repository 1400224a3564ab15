/*
 * Pairs a read-only integer Id with a settable string Value.
 */
namespace DraneDex.Model.Interfaces.Settings
{
  public interface ISettingItem
  {
    int Id { get; }

    string Value { get; set; }
  }
}
