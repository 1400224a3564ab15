/*
 * Extends Device into an abstract cable with cores, cross-section, diameters, bending radius,
 * per-metre weight and material. It adds two display strings and property-change notification that
 * subclasses raise through OnPropertyChanged.
 */
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using DraneDex.Model.Elements.Annotations;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices
{
    public abstract class AbstractCable : Device, ICable
    {
        #region Properties

        /// <summary>
        /// Количество жил.
        /// </summary>
        public virtual int Cores { get; set; }

        /// <summary>
        /// Сечение одной жилы.
        /// </summary>
        public virtual double SectionCore { get; set; }

        /// <summary>
        /// Диаметр кабеля.
        /// </summary>
        public virtual double Diameter { get; set; }

        /// <summary>
        /// Диаметр жилы.
        /// </summary>
        public double DiameterCore { get; set; }

        /// <summary>
        /// Радиус изгиба.
        /// </summary>
        public double RadiusBending { get; set; }

        /// <summary>
        /// Масса одного метра кабеля.
        /// </summary>
        public virtual double Weight { get; set; }

        /// <summary>
        /// Материал.
        /// </summary>
        public virtual Material Material { get; set; }

        /// <summary>
        /// Reads the name through IEntity; interpolation formats SectionCore in the current
        /// culture, so 3 cores of 2.5 may show as 3×2,5.
        /// </summary>
        public override string ModelAsString => $"{((IEntity)Product.ProductModel).Name} {Cores}×{SectionCore}";

        /// <summary>
        /// NaN yields an empty string; other values use the invariant culture, so 12.5 always
        /// prints with a dot.
        /// </summary>
        public virtual string WeightAsString => double.IsNaN(Weight) ? string.Empty : Weight.ToString(CultureInfo.InvariantCulture);

        #endregion Properties

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged Implementation
    }
}
