/*
 * Backs a view that lists old report sheet ids and deletes the ones the user selects. The list
 * comes from SheetsDataConverter when the view model is constructed and is reloaded after each
 * successful delete. The view passes its selection as an untyped list through SelectedItems, which
 * is turned into SelectedSheetIds. That list both enables the delete command and supplies the ids
 * deleted inside one transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Common;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Reports;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.MainWindow.Reports.ViewModel
{
    public class DeleteOldReportsViewModel : BaseViewModel
    {
        #region ViewModel

        #region private properties

        private ObservableCollection<int> _oldReportSheetIds;
        private List<int> _selectedSheetIds;
        private int _selectedSheetId;
        private IList _selectedItems;
        private bool _oldReportSheetsExist;

        #endregion private properties

        public DeleteOldReportsViewModel()
        {
            RefreshReportSheetIds(false);
        }

        /// <summary>
        /// Reloads the ids and the existence flag. With setSelectedSheet true, the first remaining
        /// id becomes SelectedSheetId. An empty list leaves the previous selected id unchanged.
        /// </summary>
        private void RefreshReportSheetIds(bool setSelectedSheet)
        {
            OldReportSheetIds = new ObservableCollection<int>(SheetsDataConverter.OldReportSheetIds());
            // False when the converter returns no ids, which the view can use to show that nothing
            // is left to delete.
            OldReportSheetsExist = OldReportSheetIds.Any();
            if (setSelectedSheet && OldReportSheetsExist)
            {
                SelectedSheetId = OldReportSheetIds.FirstOrDefault();
            }
        }

        #region public bindable properties

        /// <summary>
        /// Ids of the old report sheets to bind in UI.
        /// </summary>
        public ObservableCollection<int> OldReportSheetIds
        {
            get => _oldReportSheetIds;
            set
            {
                _oldReportSheetIds = value;
                OnPropertyChanged(nameof(OldReportSheetIds));
            }
        }

        public int SelectedSheetId
        {
            get => _selectedSheetId;
            set
            {
                _selectedSheetId = value;
                OnPropertyChanged(nameof(SelectedSheetId));
            }
        }

        public IList SelectedItems
        {
            get => _selectedItems;
            set
            {
                _selectedItems = value;
                // OfType keeps only int items, so a selection of {5, "x", 7} becomes [5, 7]. A
                // null selection gives an empty list rather than null, which keeps the delete
                // command disabled.
                SelectedSheetIds = SelectedItems?.OfType<int>().ToList() ?? new List<int>();
                OnPropertyChanged(nameof(SelectedItems));
            }
        }

        public List<int> SelectedSheetIds
        {
            get => _selectedSheetIds;
            set
            {
                _selectedSheetIds = value;
                OnPropertyChanged(nameof(SelectedSheetIds));
            }
        }

        public bool OldReportSheetsExist
        {
            get => _oldReportSheetsExist;
            set
            {
                _oldReportSheetsExist = value;
                OnPropertyChanged(nameof(OldReportSheetsExist));
            }
        }

        #endregion public bindable properties

        #region commands

        /// <summary>
        /// A new CommandHandler is built on every read of this property. It can execute only when
        /// at least one sheet id is selected.
        /// </summary>
        public ICommand DeleteSheetsCommand => new CommandHandler
        {
            CanExecuteFunc = () => SelectedSheetIds?.Any() ?? false,
            CommandAction = () =>
            {
                try
                {
                    // All selected sheets are deleted in one transaction. The list is refreshed
                    // only if this call returns without throwing; otherwise the error is logged
                    // and the old ids stay displayed.
                    DocumentController.ExecuteTransaction(
                        () =>
                        {
                            SelectedSheetIds.ForEach(DocumentController.DeleteById);
                        },
                        TransactionNames.Delete);
                    RefreshReportSheetIds(true);
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
            }
        };

        #endregion commands

        #endregion ViewModel

        #region IDestroy

        /// <summary>
        /// Called from the view's Unloaded handler. It resets only the selected id and leaves the
        /// id lists as they are.
        /// </summary>
        public void Destroy()
        {
            SelectedSheetId = 0;
        }

        #endregion IDestroy
    }
}
