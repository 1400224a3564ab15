/*
 * Exposes a read-only SmartPanelAutomationDegree for the role set through
 * IElectricalPanel.SmartPanel.
 */
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface ISmartPanel
    {
        SmartPanelAutomationDegree SmartPanelAutomationDegree { get; }
    }
}
