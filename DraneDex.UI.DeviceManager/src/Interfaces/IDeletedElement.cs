/*
 * One-method contract: an implementer removes itself from the owner passed as a Control.
 */
using System.Windows.Controls;

namespace DraneDex.UI.DeviceManager.Interfaces;

public interface IDeletedElement
{
    void RemoveFromOwner(Control control);
}
