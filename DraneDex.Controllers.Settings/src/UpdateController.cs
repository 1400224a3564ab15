/*
 * Holds one static, process-wide instance of each bool observable subtype.
 */
namespace DraneDex.Controllers.Settings.ReportUpdates
{
    public class UpdateController
    {
        public static IsPowerPanelUpdate IsPowerPanelUpdate = new IsPowerPanelUpdate();

        public static IsScheduleUpdate IsScheduleUpdate = new IsScheduleUpdate();
    }
}
