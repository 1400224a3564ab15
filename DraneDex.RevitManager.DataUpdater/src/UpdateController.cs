/*
 * Routes each update request on the IUpdateController interface to a matching updater:
 * property-change events go to PropertyUpdater, trace elements go to TraceElementUpdater, and the
 * locked-property replay goes to LockedElementPropertyNamesUpdater.
 */
using DraneDex.Controllers.Locker;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitManager.DataUpdater.Updaters;
using DraneDex.Views.ProgressBar;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace DraneDex.RevitManager.DataUpdater
{
  public class UpdateController : IUpdateController
  {
    public void UpdateProperty(object sender, PropertyChangedEventArgs e) => PropertyUpdater.Update(sender, e);

    public void UpdateLoadClassification() => new LoadClassificationUpdater().Update();

    public void UpdateTraceElement(ITraceElement traceElement, string propertyName, bool isInternalUnit = true) => TraceElementUpdater.Update(traceElement, propertyName, isInternalUnit);

    public void ClearModifyParameters() => ElectricalPowerElementUpdater.ClearModifyParameters();

    /// <summary>
    /// Passes itself in, so each replayed locked property comes back through UpdateProperty.
    /// </summary>
    public void UpdateLockedElementPropertyNames() => new LockedElementPropertyNamesUpdater(this).Update();
  }
}
