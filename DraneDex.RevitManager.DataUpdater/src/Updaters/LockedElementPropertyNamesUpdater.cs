/*
 * Collects property names of elements whose updates were held back, then replays them as
 * property-change events through the update controller while the update lock is lifted.
 * AddLockedProperty gathers the names in a static dictionary shared by all instances. Update walks
 * that dictionary once with a progress bar, restores the previous lock state and title, and then
 * empties the collection, so each name is replayed once per Update.
 */
using DraneDex.Controllers.Locker;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.Views.ProgressBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace DraneDex.RevitManager.DataUpdater.Updaters
{
  internal class LockedElementPropertyNamesUpdater
  {
    private readonly IUpdateController _updateController;
    /// <summary>
    /// Keyed by element. The HashSet drops a property name that is added twice for the same
    /// element, so it is replayed only once.
    /// </summary>
    private static IDictionary<IElement, HashSet<string>> _lockedElementPropertyNames;

    internal LockedElementPropertyNamesUpdater(IUpdateController updateController)
    {
      _updateController = updateController;
    }

    internal static void AddLockedProperty(IElement element, string propertyName)
    {
      // Created lazily, so Update returns early if nothing was ever added.
      if (_lockedElementPropertyNames == null)
        _lockedElementPropertyNames = new Dictionary<IElement, HashSet<string>>();

      if (_lockedElementPropertyNames.ContainsKey(element))
      {
        var referenceElements = _lockedElementPropertyNames[element];
        referenceElements.Add(propertyName);
      }
      else
      {
        _lockedElementPropertyNames.Add(element, new HashSet<string>() { propertyName });
      }
    }

    internal void Update()
    {
      var lockedValue = UpdateLock.Locked;
      var defaultTitle = ProgressBarController.Title;
      try
      {
        if (_lockedElementPropertyNames == null)
          return;

        // Lifted for the replay. The finally block puts back the saved value whether the replay
        // finishes, returns early or throws.
        if (lockedValue)
          UpdateLock.Unlock();

        ProgressBarController.Title = ProgressBarDescriptions.UpdatingRevitParameters;

        // One step per element, not per property name.
        ProgressBarController.ShowProgressBar3(_lockedElementPropertyNames.Count, true, 0);

        foreach (var kvp in _lockedElementPropertyNames)
        {
          var element = kvp.Key;
          var propertyNames = kvp.Value;

          ProgressBarController.NextStep3(element.Name);

          foreach (var propertyName in propertyNames)
          {
            _updateController.UpdateProperty(element, new PropertyChangedEventArgs(propertyName));
          }
        }

      }
      catch (FileLoadException) { }
      catch (FileNotFoundException) { }
      finally
      {
        // Skips hiding when the early return was taken, since no bar was shown then.
        if (_lockedElementPropertyNames != null)
          ProgressBarController.HideProgressBar3();
        UpdateLock.SetLock(lockedValue);
        // Runs even after the early return, so the next Update finds an empty, non-null dictionary
        // and shows an empty bar.
        ClearLockedElementPropertyNames();
        ProgressBarController.Title = defaultTitle;
      }
    }

    private static void ClearLockedElementPropertyNames()
    {
      _lockedElementPropertyNames = new System.Collections.Concurrent.ConcurrentDictionary<IElement, HashSet<string>>();
    }
  }
}
