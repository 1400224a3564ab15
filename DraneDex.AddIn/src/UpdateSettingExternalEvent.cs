/*
 * The external event handler that RibbonBindingProperties raises when a ribbon text box changes an
 * electrical setting. Revit calls Execute in its API context after Raise, and the handler runs the
 * settings writes that RibbonBindingProperties queued in UpdateSettingAction.
 */
using System;
using Autodesk.Revit.UI;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn
{
    public class UpdateSettingExternalEvent : IExternalEventHandler
    {
        public void Execute(UIApplication app)
        {
            try
            {
                RibbonBindingProperties.UpdateSettingAction?.Invoke();
            }
            catch (Exception exception)
            {
                // A failed write is logged rather than thrown into Revit's idle loop.
                Logger.Error(exception);
            }
        }

        public string GetName()
        {
            return nameof(UpdateSettingExternalEvent);
        }
    }
}
