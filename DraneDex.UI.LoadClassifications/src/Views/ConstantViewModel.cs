/*
 * Edits a demand factor that uses one constant value: the first row's factor is read once when
 * constructed, and every set of Value writes back to that row and records the factor as changed.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.RevitData;

namespace DraneDex.UI.LoadClassifications.Views
{
    public sealed class ConstantViewModel : BaseViewModel
    {
        private readonly IDemandFactor _demandFactor;
        private double _value;

        public ConstantViewModel(IDemandFactor demandFactor)
        {
            _demandFactor = demandFactor;
            // Needs at least one row in Values; an empty collection makes this index throw.
            _value = demandFactor.Values[0].Factor;
        }

        public double Value
        {
            get => _value;
            set
            {
                // Each set writes to the model and records the factor as changed.
                _value = value;
                OnPropertyChanged(nameof(Value));
                _demandFactor.Values[0].Factor = value;
                ElementChangesController.AddChangedElement(_demandFactor.Id, typeof(IDemandFactor));
            }
        }
    }
}
