/*
 * Routes property-change notifications from model elements to the Revit updaters, but only in
 * Revit mode. While the update lock is held, the changed property is recorded with
 * LockedElementPropertyNamesUpdater instead of being applied. Otherwise power electrical elements
 * go to ElectricalPowerElementUpdater and other elements go to ElementUpdater, and any exception
 * is logged and swallowed.
 */
using DraneDex.ServicePrograms.Logger;
using System.ComponentModel;
using System;
using System.Diagnostics;

namespace DraneDex.RevitManager.DataUpdater.Updaters
{
    internal class PropertyUpdater
    {
        #region Methods

        internal static void Update(object sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;

            if (!Helpers.Common.StartConfiguration.IsRevitMode)
                return;
            if (Controllers.Locker.UpdateLock.Locked)
            {
                LockedElementPropertyNamesUpdater.AddLockedProperty((Model.Interfaces.Common.IElement)sender, propertyName);
            }
            else
            {
                try
                {
                    var source = sender;

                    switch (source)
                    {
                        // The power case is tested first, so an object that matches both patterns
                        // goes to the power updater; senders matching neither are ignored.
                        case Model.Interfaces.Electrical.IElectricalElement electricalElement when electricalElement.IsPower:
                            ElectricalPowerElementUpdater.Update(electricalElement, propertyName);
                            break;
                        case Model.Interfaces.Common.IElement element:
                            ElementUpdater.Update(element, propertyName);
                            break;
                    }
                }
                catch (Exception exception)
                {
                    Debug.WriteLine(exception);
                    Logger.Error(exception);
                }
            }
        }

        #endregion
    }
}
