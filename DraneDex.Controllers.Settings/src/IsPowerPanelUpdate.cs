/*
 * Gives Observable<bool> its own distinct type name, adding no members.
 */
using DraneDex.Model.Interfaces.Observer;

namespace DraneDex.Controllers.Settings.ReportUpdates
{
    public class IsPowerPanelUpdate : Observable<bool>
    {
    }
}
