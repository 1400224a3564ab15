/*
 * Declares model update hooks. UpdateProperty has the PropertyChangedEventHandler signature, so it
 * can be subscribed directly to PropertyChanged events.
 */
using System.ComponentModel;

namespace DraneDex.Model.Interfaces.Electrical
{
  public interface IUpdateController
  {
    void ClearModifyParameters();

    void UpdateLoadClassification();

    void UpdateLockedElementPropertyNames();

    void UpdateProperty(object sender, PropertyChangedEventArgs e);

    /// <summary>
    /// isInternalUnit defaults to true when the caller omits it.
    /// </summary>
    void UpdateTraceElement(ITraceElement traceElement, string propertyName, bool isInternalUnit = true);
  }
}
