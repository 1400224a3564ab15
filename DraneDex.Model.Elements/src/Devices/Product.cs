/*
 * Models a catalogue product whose localized Name and Description are resolved against the current
 * culture's two-letter language code. The Device and ProductModel interface properties forward to
 * the Db-prefixed properties by casting, so assigning an implementation of another class throws
 * InvalidCastException. Equality and hashing both read ProductModel.Id, so ProductModel must be
 * set before either is used. Only the Type setter raises PropertyChanged.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Elements.Annotations;
using DraneDex.Model.Elements.Devices.Localizations;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace DraneDex.Model.Elements.Devices
{
    public class Product : IProduct, INotifyPropertyChanged
    {
        #region Fields

        private string _type;

        #endregion


        #region Properties

        public int Id { get; set; }

        public int Index { get; set; }

        public string Type
        {
            get => _type;
            set
            {
                _type = value;
                OnPropertyChanged();
            }
        }

        public string PartNr { get; set; }

        public double Packing { get; set; }

        public double Weight { get; set; }

        public double Depth { get; set; }

        public double Height { get; set; }
        
        public double Width { get; set; }

        public IDevice Device
        {
            get => DbDevice;
            set => DbDevice = (Device) value;
        }

        public virtual Device DbDevice { get; set; }

        public IProductModel ProductModel
        {
            get => DbProductModel;
            set => DbProductModel = (ProductModel) value;
        }

        public virtual ProductModel DbProductModel { get; set; }

        public virtual List<ProductLocalization> Localizations { get; set; }

        private ProductLocalization _currentProductLocalization;
        /// <summary>
        /// The first localization found is cached and kept, so a later culture change does not
        /// switch Name or Description; while nothing matches, nothing is cached and the search
        /// repeats on every read.
        /// </summary>
        private ProductLocalization CurrentProductLocalization => _currentProductLocalization ?? (_currentProductLocalization = Localizations?.FirstOrDefault(n => n.LanguageTag == CultureInfo.CurrentCulture.TwoLetterISOLanguageName));

        public string Url => Devices.Url.GetUrl(this);

        public string Name
        {
            get => CurrentProductLocalization?.Name;
            set
            {
                // Edits the current language's entry in place if one exists, otherwise appends a
                // new one; for culture de-DE the tag is "de".
                if (Localizations == null)
                    Localizations = new List<ProductLocalization>();

                var currentLanguageTag = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                var pl = Localizations.FirstOrDefault(n => n.LanguageTag == currentLanguageTag);
                if (pl != null)
                {
                    pl.Name = value;
                    return;
                }
                pl = new ProductLocalization {LanguageTag = currentLanguageTag, Name = value};
                Localizations.Add(pl);
            }
        }

        public string Description => CurrentProductLocalization?.Description;

        #endregion


        #region Methods

        /// <summary>
        /// Throws NullReferenceException when ProductModel is null; model Id 12 with Index 3 gives
        /// "12:3".
        /// </summary>
        public string GetIdsProductAsString() => $"{ProductModel.Id}:{Index}";

        public override string ToString() => $"[{Id}] {Name} ({ProductModel?.Name})";

        protected List<PropertyInfo> Properties => GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty).ToList();

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Requires the exact same runtime type, so a derived instance never equals a plain
            // Product even with matching Ids.
            if (obj.GetType() != GetType())
                return false;

            return Equals((Product)obj);
        }

        protected bool Equals(Product other)
        {
            return Id == other.Id && ProductModel.Id == other.ProductModel.Id;
        }

        public override int GetHashCode()
        {
            // Shift binds tighter than XOR, so the model Id is shifted first: Id 5 with model Id 2
            // gives 5 ^ 512 = 517.
            return Id ^ ProductModel.Id << 8;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
