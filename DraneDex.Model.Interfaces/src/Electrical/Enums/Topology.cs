namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// Топология
  /// </summary>
  public enum Topology
  {
    /// <summary>
    /// Route topology passed to ITracePath.SetTrace.
    /// </summary>
    Tree,
    Star
  }
}
