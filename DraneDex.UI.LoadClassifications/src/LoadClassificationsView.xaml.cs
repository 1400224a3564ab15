/*
 * Hosts the load-classification editor. It builds the view model with an optional preselected
 * classification and exposes the view model's ApplyChanges as an action that the hosting window
 * can call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.LoadClassifications
{
    public partial class LoadClassificationsView : UserControl
    {
        /// <summary>
        /// Passes null, meaning no classification is preselected.
        /// </summary>
        public LoadClassificationsView() : this(null)
        {
            
        }

        public LoadClassificationsView(ILoadClassification selectedLoadClassification)
        {
            InitializeComponent();
            var viewModel = new LoadClassificationsViewModel(this, selectedLoadClassification);
            ApplyChangesAction = viewModel.ApplyChanges;
            DataContext = viewModel;
        }

        public Action ApplyChangesAction { get; set; }
    }
}
