/*
 * Links a demand factor and its settings to lists of circuits, elements and family names.
 * RefreshElements is the hook for updating them, and Clone(int) copies the classification under a
 * given id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.Electrical
{
    /// <summary>
    /// Instances serve as dictionary keys in IElectricalThreePhases, so their equality decides
    /// which per-phase entry a lookup finds.
    /// </summary>
    public interface ILoadClassification : IElement, INotifyPropertyChanged
    {
        IDemandFactor DemandFactor { get; set; }
        ILoadClassificationSettings LoadClassificationSettings { get; set; }
        List<IElectricalCircuit> ElectricalCircuits { get; set; }
        List<IElectricalElement> ElectricalElements { get; set; }
        List<string> FamilyNames { get; set; }
        void RefreshElements();
        object Clone(int validId);
    }
}
