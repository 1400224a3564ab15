/*
 * Exposes one report definition for editing. The four family choices are kept in this view model,
 * while the four symbol choices live in the definition itself, so edits reach the definition at
 * once. Picking a family picks its first symbol through the matching symbol property. Replacing
 * the definition re-reads the families from its current symbols and refreshes every binding. The
 * schedule table is loaded on request through the report director.
 */
using System.Data;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Resources.View.Base.ViewModels;

namespace DraneDex.UI.MainWindow.Reports.ViewModel
{
    /// <summary>
    /// One report definition in the reports views: its header, data and sheet families for
    /// choosing, and the symbols chosen, written straight into the definition.
    /// </summary>
    public class ReportDefinitionViewModel : BaseViewModel
    {
        /// <summary>
        /// Null until a definition is given; while it is null, the symbol getters return null.
        /// </summary>
        private IReportDefinition _reportDefinition;
        private IRevitFamily _headerFamily;
        private IRevitFamily _dataFamily;
        private IRevitFamily _firstSheetFamily;
        private IRevitFamily _nextSheetFamily;
        private DataTable _scheduleDataTable;

        /// <summary>
        /// Leaves the definition null, so ReportDefinition must be set before any family or symbol
        /// is chosen, because the symbol setters write into it.
        /// </summary>
        public ReportDefinitionViewModel()
        {
        }

        public ReportDefinitionViewModel(IReportDefinition reportDefinition)
        {
            ReportDefinition = reportDefinition;
        }

        /// <summary>
        /// Setting a definition shows the families of the symbols it already holds.
        /// </summary>
        public IReportDefinition ReportDefinition
        {
            get => _reportDefinition;
            set
            {
                _reportDefinition = value;
                // The fields are set directly rather than through the family properties, so
                // loading a definition never overwrites its stored symbols with each family's
                // first symbol. A symbol without a family, or a missing definition, gives a null
                // family.
                _headerFamily = value?.HeaderSymbol?.RevitFamily;
                _dataFamily = value?.DataSymbol?.RevitFamily;
                _firstSheetFamily = value?.FirstSheetSymbol?.RevitFamily;
                _nextSheetFamily = value?.NextSheetSymbol?.RevitFamily;
                // An empty property name tells WPF bindings that every property changed, so the
                // symbol getters are read again as well.
                OnPropertyChanged(string.Empty);
            }
        }

        #region Families

        /// <summary>
        /// Choosing a family chooses its first symbol.
        /// </summary>
        public IRevitFamily HeaderFamily
        {
            get => _headerFamily;
            set
            {
                _headerFamily = value;
                OnPropertyChanged();
                // This writes into the definition; a null family, or one with no symbols, clears
                // the header symbol.
                HeaderSymbol = value?.RevitSymbols.FirstOrDefault();
            }
        }

        public IRevitFamily DataFamily
        {
            get => _dataFamily;
            set
            {
                _dataFamily = value;
                OnPropertyChanged();
                DataSymbol = value?.RevitSymbols.FirstOrDefault();
            }
        }

        public IRevitFamily FirstSheetFamily
        {
            get => _firstSheetFamily;
            set
            {
                _firstSheetFamily = value;
                OnPropertyChanged();
                FirstSheetSymbol = value?.RevitSymbols.FirstOrDefault();
            }
        }

        public IRevitFamily NextSheetFamily
        {
            get => _nextSheetFamily;
            set
            {
                _nextSheetFamily = value;
                OnPropertyChanged();
                NextSheetSymbol = value?.RevitSymbols.FirstOrDefault();
            }
        }

        #endregion Families

        #region Symbols

        public IRevitSymbol HeaderSymbol
        {
            get => ReportDefinition?.HeaderSymbol;
            set
            {
                ReportDefinition.HeaderSymbol = value;
                OnPropertyChanged();
            }
        }

        public IRevitSymbol DataSymbol
        {
            get => ReportDefinition?.DataSymbol;
            set
            {
                ReportDefinition.DataSymbol = value;
                OnPropertyChanged();
            }
        }

        public IRevitSymbol FirstSheetSymbol
        {
            get => ReportDefinition?.FirstSheetSymbol;
            set
            {
                ReportDefinition.FirstSheetSymbol = value;
                OnPropertyChanged();
            }
        }

        public IRevitSymbol NextSheetSymbol
        {
            get => ReportDefinition?.NextSheetSymbol;
            set
            {
                ReportDefinition.NextSheetSymbol = value;
                OnPropertyChanged();
            }
        }

        #endregion Symbols

        /// <summary>
        /// The lines of the schedule the report is made from, as the schedule data tab shows them.
        /// </summary>
        public DataTable ScheduleDataTable
        {
            get => _scheduleDataTable;
            set
            {
                _scheduleDataTable = value;
                OnPropertyChanged();
            }
        }

        public void SetScheduleDataTable()
        {
            // Each call queries again and replaces the table, raising a change for the schedule
            // data tab.
            ScheduleDataTable = SytaDorController.ReportDirector.GetScheduleDataTable(ReportDefinition);
        }
    }
}
