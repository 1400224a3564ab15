using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common.UserInterface;

namespace DraneDex.UI.LoadClassifications.Views
{
    public partial class ByLoadAndQuantityView : UserControl
    {
        private readonly ByLoadAndQuantityViewModel _viewModel;
        private readonly IDemandFactor _demandFactor;
        private readonly IDictionary<string, string> _headers;

        public ByLoadAndQuantityView(IDemandFactor demandFactor)
        {
            InitializeComponent();

            _demandFactor = demandFactor;
            _viewModel = new ByLoadAndQuantityViewModel(demandFactor);
            DataContext = _viewModel;

            // Only the two load-table modes get load headers; every other mode, including any
            // non-table one, gets the quantity headers.
            var commonValueQuantity = demandFactor.CalculateOptions == DemandFactorOptions.LoadTable ||
                          demandFactor.CalculateOptions == DemandFactorOptions.LoadTablePerPortion;

            _headers = new Dictionary<string, string>
            {
                [nameof(IDemandFactorValue.Factor)] = ColumnNames.DemandFactor,
                [nameof(IDemandFactorValue.MinRange)] = commonValueQuantity ? ColumnNames.LoadGreaterThen : ColumnNames.QuantityGreaterThen,
                [nameof(IDemandFactorValue.MaxRange)] = commonValueQuantity ? ColumnNames.LoadLessThen : ColumnNames.QuantityLessThen
            };
        }

        private void DataGrid_OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // Any property missing from the map has its column cancelled, so the grid shows just
            // Factor, MinRange and MaxRange.
            if (_headers.ContainsKey(e.PropertyName))
                e.Column.Header = _headers[e.PropertyName];
            else
                e.Cancel = true;
        }

        private void ButtonAdd_OnClick(object sender, RoutedEventArgs e)
        {
            ControllerDemandFactorValue.AddNewItem(_viewModel);
        }

        private void ButtonRemove_OnClick(object sender, RoutedEventArgs e)
        {
            ControllerDemandFactorValue.RemoveSelectedItem(_viewModel);
            // Recomputed after removal so the minus button turns off once a single row remains.
            _viewModel.CheckMinusEnabled();
        }
    }
}
