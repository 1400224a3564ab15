/*
 * Makes cable tray filling the single shared parameter whose changes the base class turns into a
 * trigger.
 */
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;

namespace DraneDex.AddIn.Events.ParameterTriggers
{
    public class CableTrayTriggerRegister : AbstractTriggerRegister
    {
        public CableTrayTriggerRegister(ElementFilter elementFilter) : base(elementFilter)
        {
        }

        public override void GetTriggerParameters()
        {
            GuidsParameters.Add(SytaDorSharedParameters.CableTray_Filling.Guid);
        }
    }
}
