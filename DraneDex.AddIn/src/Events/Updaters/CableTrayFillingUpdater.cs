/*
 * Recomputes the fill percentage of modified cable trays and pushes the filling values on to any
 * cable tray fittings attached to them. Execute checks that the first modified tray carries both
 * filling parameters before it handles any of them. SetCableTrayParameters then works out the
 * tray's own percentage and calls SetCableTrayFittingParameters, which walks the tray's
 * connectors. Each tray has its own try, so one failing tray does not stop the others.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Common.Math;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.Events.Updaters
{
    internal class CableTrayFillingUpdater : IUpdater
    {
        private readonly UpdaterId _updaterId;

        internal CableTrayFillingUpdater(AddInId id)
        {
            _updaterId = new UpdaterId(id, new Guid("C6178590-1E79-4FE0-8325-1AF9EA1A8B96"));
        }

        public void Execute(UpdaterData data)
        {
            try
            {
                Document doc = data.GetDocument();
                var cableTrays = data.GetModifiedElementIds().Select(doc.GetElement).OfType<CableTray>().ToList();
                // Only the first tray is checked, and the whole batch is skipped when it lacks
                // either parameter; an empty batch passes this check and the ForEach does nothing.
                if (cableTrays.FirstOrDefault()?.get_Parameter(SytaDorSharedParameters.CableTray_Filling.Guid) == null
                    || cableTrays.FirstOrDefault()?.get_Parameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid) == null)
                    return;

                cableTrays.ForEach(SetCableTrayParameters);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private static void SetCableTrayParameters(CableTray cableTray)
        {
            try
            {
                var cableTrayFilling = cableTray.get_Parameter(SytaDorSharedParameters.CableTray_Filling.Guid).AsDouble();
                // Percentage is filling over the tray's cross-section, rounded to three places,
                // e.g. filling 0.05 over 0.3 × 0.5 = 0.15 gives 0.333.
                var trayArea = cableTray.Height * cableTray.Width;
                var cableTrayFillingPercent = Rounding.Round(cableTrayFilling / trayArea, 3);
                cableTray.get_Parameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid).Set(cableTrayFillingPercent);
                SetCableTrayFittingParameters(cableTray, cableTrayFilling, cableTrayFillingPercent);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private static void SetCableTrayFittingParameters(CableTray cableTray, double cableTrayFilling, double cableTrayFillingPercent)
        {
            var cableTrayConnectors = cableTray.ConnectorManager.Connectors.OfType<Connector>();
            foreach (var cableTrayConnector in cableTrayConnectors)
            {
                var fitting = cableTrayConnector.GetRefElement();
                // Null references and elements that are not cable tray fittings are skipped,
                // because a null element's id compares unequal to the fitting category.
                if (fitting?.Category.Id != new ElementId(BuiltInCategory.OST_CableTrayFitting))
                    continue;

                var fittingFillingParameter = fitting.get_Parameter(SytaDorSharedParameters.CableTray_Filling.Guid);
                // A fitting without the filling parameter is skipped, and the scan goes on with
                // this tray's remaining connectors.
                if (fittingFillingParameter == null)
                    continue;

                var cableTrayFittingFilling = fittingFillingParameter.AsDouble();
                // A fitting is only overwritten when this tray's filling is at least its current
                // value. It therefore keeps the largest filling among the trays that update it:
                // trays of 0.04 then 0.02 leave the fitting at 0.04.
                if (cableTrayFilling >= cableTrayFittingFilling)
                {
                    fittingFillingParameter.Set(cableTrayFilling);
                    fitting.get_Parameter(SytaDorSharedParameters.CableTray_FillingPercent.Guid)?.Set(cableTrayFillingPercent);
                }
            }
        }

        public string GetAdditionalInformation()
        {
            return string.Empty;
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.MEPSystems;
        }

        public UpdaterId GetUpdaterId()
        {
            return _updaterId;
        }

        public string GetUpdaterName()
        {
            return GetType().Name;
        }
    }
}
