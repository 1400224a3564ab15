/*
 * Block states from Undefine (0) through BlockAll (4), in declaration order.
 */
namespace DraneDex.Model.Interfaces.Enums
{
  public enum Status
  {
    Undefine,

    Unblock,

    UnblockLogic,

    UnblockParameter,

    BlockAll
  }
}
