/*
 * Adds parameter-change triggers for ElectricalSystemElementUpdater, one for each shared parameter
 * GUID in GuidsParameters, which subclasses fill in through GetTriggerParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.AddIn.Events.Updaters;

namespace DraneDex.AddIn.Events.ParameterTriggers
{
    public abstract class AbstractTriggerRegister
    {
        private readonly ElementFilter _elementFilter;
        /// <summary>
        /// Holds the GUIDs still waiting for a trigger; each one is removed once its trigger has
        /// been added.
        /// </summary>
        protected IList<Guid> GuidsParameters = new List<Guid>();

        protected AbstractTriggerRegister(ElementFilter elementFilter)
        {
            _elementFilter = elementFilter;
        }

        public abstract void GetTriggerParameters();

        public void AddTrigersUserParametersElectricalSystem(Document doc, HashSet<UpdaterId> idsUpdaters, IList<ElementId> idsElements)
        {
            // With no element ids there is no sample element to resolve parameters from, so
            // nothing is registered.
            if (!idsElements.Any())
                return;

            var updater = new ElectricalSystemElementUpdater(doc.Application.ActiveAddInId);
            // The first element stands in for all of them: only the GUIDs whose parameters it has
            // get triggers in this call.
            var anyElement = doc.GetElement(idsElements.First());
            RegisterUpdaterUserParameters(idsUpdaters, updater, anyElement);
        }

        private void RegisterUpdaterUserParameters(ISet<UpdaterId> idsUpdaters, IUpdater updater, Element anyElement)
        {
            var isGuidParameterEmpty = !GuidsParameters.Any();
            if (isGuidParameterEmpty)
                return;

            if (!UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId()))
            {
                // The second argument marks the updater as optional. Its id goes into idsUpdaters
                // only when this call registered it, so the set holds just the updaters registered
                // here.
                UpdaterRegistry.RegisterUpdater(updater, true);
                idsUpdaters.Add(updater.GetUpdaterId());
            }

            AddTrigersChangeSharedParameters(updater, anyElement);
        }

        private void AddTrigersChangeSharedParameters(IUpdater updater, Element element)
        {
            // The index moves forward only on a miss, because RemoveAt shifts the next GUID into
            // the current slot. Example: [A, B, C] with only B on the element adds a trigger for B
            // and leaves [A, C] for a later call.
            var index = 0;
            while (index < GuidsParameters.Count)
            {
                var guid = GuidsParameters[index];
                var parameter = element?.get_Parameter(guid);
                if (parameter == null)
                    index++;
                else
                {
                    GuidsParameters.RemoveAt(index);
                    // The trigger watches changes to this parameter on every element that passes
                    // the filter given at construction, not only on the sample element.
                    UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), _elementFilter, Element.GetChangeTypeParameter(parameter));
                }
            }
        }
    }
}
