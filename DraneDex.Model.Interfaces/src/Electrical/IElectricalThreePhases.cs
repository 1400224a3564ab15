/*
 * Holds per-phase figures for one IPowerElectrical. Element apparent load, apparent load, true
 * load, estimated true load and estimated current each come as a triple numbered 1 to 3. Three
 * dictionaries, one per phase, hold estimated true load keyed by load classification.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IElectricalThreePhases : IReferenceElement, IElement, INotifyPropertyChanged
    {
        IPowerElectrical PowerElectrical { get; }
        /// <summary>
        /// Asymmetry has no setter, unlike every other number here.
        /// </summary>
        double Asymmetry { get; }
        double ElementApparentLoad1 { get; set; }
        double ElementApparentLoad2 { get; set; }
        double ElementApparentLoad3 { get; set; }
        double ApparentLoad1 { get; set; }
        double ApparentLoad2 { get; set; }
        double ApparentLoad3 { get; set; }
        double TrueLoad1 { get; set; }
        double TrueLoad2 { get; set; }
        double TrueLoad3 { get; set; }
        double EstimateTrueLoad1 { get; set; }
        double EstimateTrueLoad2 { get; set; }
        double EstimateTrueLoad3 { get; set; }
        double EstimateCurrent1 { get; set; }
        double EstimateCurrent2 { get; set; }
        double EstimateCurrent3 { get; set; }
        bool IsBalancedLoad { get; set; }
        /// <summary>
        /// Keys are ILoadClassification objects, so lookups match by their Equals and GetHashCode;
        /// the indexer throws KeyNotFoundException for a missing classification, so TryGetValue
        /// suits absent entries.
        /// </summary>
        Dictionary<ILoadClassification, double> LoadClassificationTrueEstimate1 { get; set; }
        Dictionary<ILoadClassification, double> LoadClassificationTrueEstimate2 { get; set; }
        Dictionary<ILoadClassification, double> LoadClassificationTrueEstimate3 { get; set; }
    }
}
