/*
 * Backs the table editor for a demand factor calculated from a load or quantity table, either as
 * one percentage applied to the total or incrementally per range. The constructor reads the
 * model's calculation option into the PerPortion and TotalAtOnePercentage flags and picks the
 * description and column headers. It binds DemandFactorValues to the model's own Values
 * collection, so row edits act on the model. Selecting a row subscribes to its PropertyChanged,
 * which routes range edits to ControllerDemandFactorValue.EditValue and marks the factor changed;
 * toggling PerPortion writes the matching option back to the model.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.Resources.Common.DemandFactor;
using DemandFactorOptions = DraneDex.Model.Interfaces.Electrical.Enums.DemandFactorOptions;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.RevitData;

namespace DraneDex.UI.LoadClassifications.Views
{
    public sealed class ByLoadAndQuantityViewModel : BaseViewModel
    {
        private readonly IDemandFactor _demandFactor;
        private ObservableCollection<IDemandFactorValue> _demandFactorValues;
        private IDemandFactorValue _selectedDemandFactorValue;
        private string _columnMinRange;
        private string _columnMaxRange;
        private string _description;
        private bool _plusEnadled;
        private bool _minusEnadled;
        private bool _perPortion;
        private bool _totalAtOnePercentage;
        private DemandFactorOptions _demandFactorOptions;

        public ByLoadAndQuantityViewModel(IDemandFactor demandFactor)
        {
            _demandFactor = demandFactor;

            // Assigning through the property runs its setter, but the flag here always matches the
            // model's option, so neither branch in the setter fires and construction doesn't write
            // to the model or mark it changed.
            PerPortion = demandFactor.CalculateOptions == DemandFactorOptions.LoadTablePerPortion ||
                         demandFactor.CalculateOptions == DemandFactorOptions.QuantityTablePerPortion;
            TotalAtOnePercentage = !PerPortion;

            SetDescription(demandFactor.CalculateOptions);
            SetColumnNames(demandFactor.CalculateOptions);
            DemandFactorValues = demandFactor.Values;
            // Stays off until a row is selected, since the SelectedDemandFactorValue setter is
            // what recomputes it.
            PlusEnabled = false;
            CheckMinusEnabled();
        }

        public void CheckMinusEnabled()
        {
            // Matches RemoveSelectedItem, which ignores lists with fewer than two rows.
            MinusEnabled = DemandFactorValues.Count > 1;
        }

        public ObservableCollection<IDemandFactorValue> DemandFactorValues
        {
            get => _demandFactorValues;
            set
            {
                _demandFactorValues = value;
                OnPropertyChanged(nameof(DemandFactorValues));
            }
        }

        public IDemandFactorValue SelectedDemandFactorValue
        {
            get => _selectedDemandFactorValue;
            set
            {
                // Only the selected row stays subscribed, because EditValue finds the changed row
                // through SelectedDemandFactorValue; a leftover subscription would apply one row's
                // edit at another row's index.
                if (_selectedDemandFactorValue != null)
                    _selectedDemandFactorValue.PropertyChanged -= PreviousDemandFactorValue_PropertyChanged;
                _selectedDemandFactorValue = value;
                OnPropertyChanged(nameof(SelectedDemandFactorValue));
                // Clearing the selection leaves PlusEnabled at its last value.
                if (value == null)
                    return;
                // Spans wider than one enable the plus button: 0 to 5 gives 5 and enables it, 3 to
                // 4 gives 1 and disables it, and a last row ending at positive infinity always
                // enables it.
                PlusEnabled = value.MaxRange - value.MinRange > 1;
                value.PropertyChanged += PreviousDemandFactorValue_PropertyChanged;
            }
        }

        /// <summary>
        /// Fires for any property of the selected row; EditValue acts only on MinRange and
        /// MaxRange, but the factor is recorded as changed for Factor edits too.
        /// </summary>
        private void PreviousDemandFactorValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ControllerDemandFactorValue.EditValue(this, e.PropertyName);
            ElementChangesController.AddChangedElement(_demandFactor.Id, typeof(IDemandFactor));
        }

        public string ColumnMinRange
        {
            get => _columnMinRange;
            set
            {
                _columnMinRange = value;
                OnPropertyChanged(nameof(ColumnMinRange));
            }
        }

        public string ColumnMaxRange
        {
            get => _columnMaxRange;
            set
            {
                _columnMaxRange = value;
                OnPropertyChanged(nameof(ColumnMaxRange));
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public bool PlusEnabled
        {
            get => _plusEnadled;
            set
            {
                _plusEnadled = value;
                OnPropertyChanged(nameof(PlusEnabled));
            }
        }

        public bool MinusEnabled
        {
            get => _minusEnadled;
            set
            {
                _minusEnadled = value;
                OnPropertyChanged(nameof(MinusEnabled));
            }
        }

        public bool PerPortion
        {
            get => _perPortion;
            set
            {
                _perPortion = value;
                OnPropertyChanged(nameof(PerPortion));
                // Maps the model's current option to its per-portion or total counterpart; when it
                // is already in the requested form, or is not one of the four table options,
                // DemandFactorOptions is not set and nothing is written to the model.
                if (value)
                {
                    if (_demandFactor.CalculateOptions == DemandFactorOptions.LoadTable)
                        DemandFactorOptions = DemandFactorOptions.LoadTablePerPortion;
                    else if (_demandFactor.CalculateOptions == DemandFactorOptions.QuantityTable)
                        DemandFactorOptions = DemandFactorOptions.QuantityTablePerPortion;
                }
                else
                {
                    if (_demandFactor.CalculateOptions == DemandFactorOptions.LoadTablePerPortion)
                        DemandFactorOptions = DemandFactorOptions.LoadTable;
                    else if (_demandFactor.CalculateOptions == DemandFactorOptions.QuantityTablePerPortion)
                        DemandFactorOptions = DemandFactorOptions.QuantityTable;
                }

                // The two flags are kept opposite from here and from the constructor; setting
                // TotalAtOnePercentage on its own changes neither PerPortion nor the model.
                TotalAtOnePercentage = !value;
            }
        }

        public bool TotalAtOnePercentage
        {
            get => _totalAtOnePercentage;
            set
            {
                _totalAtOnePercentage = value;
                OnPropertyChanged(nameof(TotalAtOnePercentage));
            }
        }

        /// <summary>
        /// Setting this writes through to the model, records the factor as changed and refreshes
        /// description and headers; the constructor never sets it, so the getter stays at the
        /// default until the mode is toggled.
        /// </summary>
        public DemandFactorOptions DemandFactorOptions
        {
            get => _demandFactorOptions;
            set
            {
                _demandFactorOptions = value;
                _demandFactor.CalculateOptions = value;
                ElementChangesController.AddChangedElement(_demandFactor.Id, typeof(IDemandFactor));
                SetDescription(value);
                SetColumnNames(value);
            }
        }

        /// <summary>
        /// Any option outside the four table modes gets an empty description.
        /// </summary>
        private void SetDescription(DemandFactorOptions value)
        {
            switch (value)
            {
                case DemandFactorOptions.QuantityTable:
                    Description = DemandFactorDescriptions.ExampleByQuantityTotalAtOnePercentage;
                    break;
                case DemandFactorOptions.LoadTable:
                    Description = DemandFactorDescriptions.ExampleByLoadTotalAtOnePercentage;
                    break;
                case DemandFactorOptions.QuantityTablePerPortion:
                    Description = DemandFactorDescriptions.ExampleByQuantityIncrementallyForEachRange;
                    break;
                case DemandFactorOptions.LoadTablePerPortion:
                    Description = DemandFactorDescriptions.ExampleByLoadIncrementallyForEachRange;
                    break;
                default:
                    Description = string.Empty;
                    break;
            }
        }

        private void SetColumnNames(DemandFactorOptions value)
        {
            // Only the two quantity modes get quantity headers; every other option falls to the
            // load headers.
            switch (value)
            {
                case DemandFactorOptions.QuantityTable:
                case DemandFactorOptions.QuantityTablePerPortion:
                    ColumnMinRange = ColumnNames.QuantityGreaterThen;
                    ColumnMaxRange = ColumnNames.QuantityLessThen;
                    break;
                default:
                    ColumnMinRange = ColumnNames.LoadGreaterThen;
                    ColumnMaxRange = ColumnNames.LoadLessThen;
                    break;
            }
        }
    }
}
