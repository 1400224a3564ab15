namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// What a space (an unused slot) of a panel schedule is drawn as.
  /// </summary>
  public enum DeviceSpaceEnum
  {
    RoomFlat
  }
}
