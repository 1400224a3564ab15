/*
 * Stores the internal and total sets of resistance and reactance values of one power item, eight
 * in all, each with change notification. Its id, name and reference element come from the wrapped
 * IPowerElectrical. Nothing here adds internal values into the totals: both sets are written from
 * outside and kept independently.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Resistance and reactance (Ohm) of an item: its own (cable) part and the total from the
    /// source up to it.
    /// </summary>
    public class ResistanceReactance : NotifyPropertyChanged, IResistanceReactance
    {
        /// <summary>
        /// Backing fields for the eight properties; nothing else in the class reads or writes them.
        /// </summary>
        private double _internalR0;
        private double _internalR1;
        private double _internalX0;
        private double _internalX1;
        private double _totalR0;
        private double _totalR1;
        private double _totalX0;
        private double _totalX1;

        /// <summary>
        /// The item is fixed at construction, and all eight values start at zero until written.
        /// </summary>
        public ResistanceReactance(IPowerElectrical powerElectrical)
        {
            PowerElectrical = powerElectrical;
        }

        public int Id => PowerElectrical.Id;

        /// <summary>
        /// The empty setter discards writes, so the name always comes from the item.
        /// </summary>
        public string Name { get => PowerElectrical.Name; set { } }

        public IElement ReferenceElement => PowerElectrical.ReferenceElement;

        public IPowerElectrical PowerElectrical { get; }

        public double InternalR0
        {
            get => _internalR0;
            set
            {
                // An unchanged value raises no notification, and NaN counts as unchanged because
                // double.Equals treats NaN as equal to itself. All eight setters work this way.
                if (value.Equals(_internalR0)) return;
                _internalR0 = value;
                OnPropertyChanged(nameof(InternalR0));
            }
        }

        public double InternalR1
        {
            get => _internalR1;
            set
            {
                if (value.Equals(_internalR1)) return;
                _internalR1 = value;
                OnPropertyChanged(nameof(InternalR1));
            }
        }

        public double InternalX0
        {
            get => _internalX0;
            set
            {
                if (value.Equals(_internalX0)) return;
                _internalX0 = value;
                OnPropertyChanged(nameof(InternalX0));
            }
        }

        public double InternalX1
        {
            get => _internalX1;
            set
            {
                if (value.Equals(_internalX1)) return;
                _internalX1 = value;
                OnPropertyChanged(nameof(InternalX1));
            }
        }

        /// <summary>
        /// Writing a total does not touch the matching internal value, and the reverse holds too.
        /// </summary>
        public double TotalR0
        {
            get => _totalR0;
            set
            {
                if (value.Equals(_totalR0)) return;
                _totalR0 = value;
                OnPropertyChanged(nameof(TotalR0));
            }
        }

        public double TotalR1
        {
            get => _totalR1;
            set
            {
                if (value.Equals(_totalR1)) return;
                _totalR1 = value;
                OnPropertyChanged(nameof(TotalR1));
            }
        }

        public double TotalX0
        {
            get => _totalX0;
            set
            {
                if (value.Equals(_totalX0)) return;
                _totalX0 = value;
                OnPropertyChanged(nameof(TotalX0));
            }
        }

        public double TotalX1
        {
            get => _totalX1;
            set
            {
                if (value.Equals(_totalX1)) return;
                _totalX1 = value;
                OnPropertyChanged(nameof(TotalX1));
            }
        }
    }
}
