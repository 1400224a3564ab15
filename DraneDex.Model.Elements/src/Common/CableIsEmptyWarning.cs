/*
 * Warning for an element that lacks a cable; its text is the plain CableIsEmpty message, with no
 * arguments.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Elements.Common
{
  public class CableIsEmptyWarning : Warning
  {
    public CableIsEmptyWarning(IElement electricalCircuit) 
      : base(electricalCircuit, WarningType.CableIsEmpty) => SetDefaultText();
  }
}
