/*
 * Holds the three per-phase values of one power item (element loads, loads, true loads, estimated
 * true loads and estimated currents) as properties that raise change notification. Its id, name
 * and reference element are read through the wrapped IPowerElectrical. Nothing here computes the
 * per-phase values: they are written from outside and only stored. The per-phase load
 * classification dictionaries start empty. Asymmetry is the one derived value, and it is asked of
 * the shared electrical calculator on every read.
 */
using System.Collections.Generic;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Per-phase loads and currents of a two- or three-phase element, circuit or panel.
    /// </summary>
    public class ElectricalThreePhases : NotifyPropertyChanged, IElectricalThreePhases
    {
        private double _elementApparentLoad1;
        private double _elementApparentLoad2;
        private double _elementApparentLoad3;
        private double _apparentLoad1;
        private double _apparentLoad2;
        private double _apparentLoad3;
        private double _trueLoad1;
        private double _trueLoad2;
        private double _trueLoad3;
        private double _estimateTrueLoad1;
        private double _estimateTrueLoad2;
        private double _estimateTrueLoad3;
        private double _estimateCurrent1;
        private double _estimateCurrent2;
        private double _estimateCurrent3;

        /// <summary>
        /// The owner is fixed for the life of the object. The three dictionaries are created here
        /// so callers can add to them without a null check, though their public setters let a
        /// caller replace them.
        /// </summary>
        public ElectricalThreePhases(IPowerElectrical powerElectrical)
        {
            PowerElectrical = powerElectrical;
            LoadClassificationTrueEstimate1 = new Dictionary<ILoadClassification, double>();
            LoadClassificationTrueEstimate2 = new Dictionary<ILoadClassification, double>();
            LoadClassificationTrueEstimate3 = new Dictionary<ILoadClassification, double>();
        }

        public int Id => PowerElectrical.Id;

        /// <summary>
        /// Reads the owner's name; the empty setter silently discards any write, so renaming has to
        /// go through the owner.
        /// </summary>
        public string Name { get => PowerElectrical.Name; set { } }

        public IElement ReferenceElement => PowerElectrical.ReferenceElement;

        public IPowerElectrical PowerElectrical { get; }

        /// <summary>
        /// Not cached: each read calls the calculator reached through
        /// ElementsController.SytaDorController. Since no field backs it, no change notification is
        /// raised when the phase loads change, and a view has to re-read it.
        /// </summary>
        public double Asymmetry => ElementsController.SytaDorController.InstanceElectricalCalculator.GetAsymmetry(this);

        public double ElementApparentLoad1
        {
            get => _elementApparentLoad1;
            set
            {
                // Skips the write and the notification when the value is unchanged. double.Equals
                // treats NaN as equal to NaN, so writing NaN twice notifies only once. Every
                // per-phase setter below follows this pattern.
                if (value.Equals(_elementApparentLoad1)) return;
                _elementApparentLoad1 = value;
                OnPropertyChanged(nameof(ElementApparentLoad1));
            }
        }

        public double ElementApparentLoad2
        {
            get => _elementApparentLoad2;
            set
            {
                if (value.Equals(_elementApparentLoad2)) return;
                _elementApparentLoad2 = value;
                OnPropertyChanged(nameof(ElementApparentLoad2));
            }
        }

        public double ElementApparentLoad3
        {
            get => _elementApparentLoad3;
            set
            {
                if (value.Equals(_elementApparentLoad3)) return;
                _elementApparentLoad3 = value;
                OnPropertyChanged(nameof(ElementApparentLoad3));
            }
        }

        /// <summary>
        /// Written separately from the ElementApparentLoad values above; nothing in this class ties
        /// one set to the other.
        /// </summary>
        public double ApparentLoad1
        {
            get => _apparentLoad1;
            set
            {
                if (value.Equals(_apparentLoad1)) return;
                _apparentLoad1 = value;
                OnPropertyChanged(nameof(ApparentLoad1));
            }
        }

        public double ApparentLoad2
        {
            get => _apparentLoad2;
            set
            {
                if (value.Equals(_apparentLoad2)) return;
                _apparentLoad2 = value;
                OnPropertyChanged(nameof(ApparentLoad2));
            }
        }

        public double ApparentLoad3
        {
            get => _apparentLoad3;
            set
            {
                if (value.Equals(_apparentLoad3)) return;
                _apparentLoad3 = value;
                OnPropertyChanged(nameof(ApparentLoad3));
            }
        }

        public double TrueLoad1
        {
            get => _trueLoad1;
            set
            {
                if (value.Equals(_trueLoad1)) return;
                _trueLoad1 = value;
                OnPropertyChanged(nameof(TrueLoad1));
            }
        }

        public double TrueLoad2
        {
            get => _trueLoad2;
            set
            {
                if (value.Equals(_trueLoad2)) return;
                _trueLoad2 = value;
                OnPropertyChanged(nameof(TrueLoad2));
            }
        }

        public double TrueLoad3
        {
            get => _trueLoad3;
            set
            {
                if (value.Equals(_trueLoad3)) return;
                _trueLoad3 = value;
                OnPropertyChanged(nameof(TrueLoad3));
            }
        }

        /// <summary>
        /// The estimates are stored next to the true loads but never derived from them here.
        /// </summary>
        public double EstimateTrueLoad1
        {
            get => _estimateTrueLoad1;
            set
            {
                if (value.Equals(_estimateTrueLoad1)) return;
                _estimateTrueLoad1 = value;
                OnPropertyChanged(nameof(EstimateTrueLoad1));
            }
        }

        public double EstimateTrueLoad2
        {
            get => _estimateTrueLoad2;
            set
            {
                if (value.Equals(_estimateTrueLoad2)) return;
                _estimateTrueLoad2 = value;
                OnPropertyChanged(nameof(EstimateTrueLoad2));
            }
        }

        public double EstimateTrueLoad3
        {
            get => _estimateTrueLoad3;
            set
            {
                if (value.Equals(_estimateTrueLoad3)) return;
                _estimateTrueLoad3 = value;
                OnPropertyChanged(nameof(EstimateTrueLoad3));
            }
        }

        /// <summary>
        /// Stored as written; no conversion from the load values happens here, so the estimated
        /// currents stay as they are until a caller writes them again.
        /// </summary>
        public double EstimateCurrent1
        {
            get => _estimateCurrent1;
            set
            {
                if (value.Equals(_estimateCurrent1)) return;
                _estimateCurrent1 = value;
                OnPropertyChanged(nameof(EstimateCurrent1));
            }
        }

        public double EstimateCurrent2
        {
            get => _estimateCurrent2;
            set
            {
                if (value.Equals(_estimateCurrent2)) return;
                _estimateCurrent2 = value;
                OnPropertyChanged(nameof(EstimateCurrent2));
            }
        }

        public double EstimateCurrent3
        {
            get => _estimateCurrent3;
            set
            {
                if (value.Equals(_estimateCurrent3)) return;
                _estimateCurrent3 = value;
                OnPropertyChanged(nameof(EstimateCurrent3));
            }
        }

        /// <summary>
        /// Plain auto-property: unlike the per-phase values, it raises no change notification when
        /// written.
        /// </summary>
        public bool IsBalancedLoad { get; set; }

        /// <summary>
        /// An indexer write replaces the value of an existing classification rather than adding a
        /// second entry, while Dictionary.Add on an existing key throws. Each phase keeps its own
        /// dictionary, so the same classification can carry a different value per phase.
        /// </summary>
        public Dictionary<ILoadClassification, double> LoadClassificationTrueEstimate1 { get; set; }

        public Dictionary<ILoadClassification, double> LoadClassificationTrueEstimate2 { get; set; }

        public Dictionary<ILoadClassification, double> LoadClassificationTrueEstimate3 { get; set; }
    }
}
