using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Filters;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.RevitManager.DataConverters.Common;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Views.ProgressBar;

namespace DraneDex.UI.MainWindow.Reports.ViewModel
{
	/// <summary>
	///    The type base reports view model.
	/// </summary>
	public abstract class BaseReportsViewModel : BaseViewModel
	{
		/// <summary>
		///    The _report definitions.
		/// </summary>
		private List<IReportDefinition> _reportDefinitions;

		/// <summary>
		///    The _report definition view models.
		/// </summary>
		private List<ReportDefinitionViewModel> _reportDefinitionViewModels;

		/// <summary>
		///    The _header families.
		/// </summary>
		private List<IRevitFamily> _headerFamilies;

		/// <summary>
		///    The _data families.
		/// </summary>
		private List<IRevitFamily> _dataFamilies;

		/// <summary>
		///    The _sheet families.
		/// </summary>
		private List<IRevitFamily> _sheetFamilies;

		/// <summary>
		///    The _current report definition view model.
		/// </summary>
		private ReportDefinitionViewModel _currentReportDefinitionViewModel;

		/// <summary>
		///    The _overview report is open.
		/// </summary>
		private bool _overviewReportIsOpen;

		/// <summary>
		///    The _is selected schedule data tab.
		/// </summary>
		private bool _isSelectedScheduleDataTabTable;

		/// <summary>
		///    The _is selected settings tab.
		/// </summary>
		private bool _isSelectedSettingsTab;

		/// <summary>
		///    The _is selected report preview tab.
		/// </summary>
		private bool _isSelectedReportPreviewTab;

		/// <summary>
		///    The _current sheet id.
		/// </summary>
		private int _currentSheetId;

		/// <summary>
		///    The _showed sheet id.
		/// </summary>
		private int _showedSheetId;

		/// <summary>
		///    The _selected items.
		/// </summary>
		private IList _selectedItems;

		/// <summary>
		///    The _report sheet ids.
		/// </summary>
		private ObservableCollection<int> _reportSheetIds;

		/// <summary>
		///    The _is schedule report.
		/// </summary>
		private bool _isScheduleReport;

		/// <summary>
		///    The _delete old report sheets is open.
		/// </summary>
		private bool _deleteOldReportSheetsIsOpen;

		/// <summary>
		///    The _old report sheets exist.
		/// </summary>
		private bool _oldReportSheetsExist;

		/// <summary>
		///    The base reports view model.
		/// </summary>
		protected BaseReportsViewModel()
		{
			// reset value of dynamic properties to ensure start value
			OverviewReportIsOpen = false;
			DeleteOldReportSheetsIsOpen = false;

			// Runs once per instance, so old sheets are detected and the flag is set before the
			// screen is first shown; the close command for the delete dialog repeats this check.
			CheckOldReportSheets();
			// CheckReportVersions is abstract and runs here from the base constructor, before any
			// field initializers or constructor body of the derived class have run.
			CheckReportVersions();
		}

		/// <summary>
		///    Sets the report definition view models.
		/// </summary>
		protected abstract void SetReportDefinitionViewModels();

		/// <summary>
		/// The set report families.
		/// </summary>
		protected abstract void SetReportFamilies();

		/// <summary>
		///    Checks the report versions.
		/// </summary>
		protected abstract void CheckReportVersions();

		/// <summary>
		///    Sets the header family.
		/// </summary>
		/// <param name="reportDefinitionViewModel">
		///    The report definition view model.
		/// </param>
		protected abstract void SetHeaderFamily(ReportDefinitionViewModel reportDefinitionViewModel);

		/// <summary>
		///    Sets the data family.
		/// </summary>
		/// <param name="reportDefinitionViewModel">
		///    The report definition view model.
		/// </param>
		protected abstract void SetDataFamily(ReportDefinitionViewModel reportDefinitionViewModel);

		/// <summary>
		///    Gets the load default report schedule command.
		/// </summary>
		public abstract ICommand LoadDefaultReportScheduleCommand { get; }

		/// <summary>
		///    The check old report sheets.
		/// </summary>
		private void CheckOldReportSheets()
		{
			// OldReportSheetsExist is true only when at least one old sheet id is returned; an
			// empty sequence leaves the cleanup option hidden.
			OldReportSheetsExist = SheetsDataConverter.OldReportSheetIds().Any();
		}

		/// <summary>
		///    The set report definition view models.
		/// </summary>
		/// <param name="reportDefinitions">
		///    The report definitions.
		/// </param>
		/// <exception cref="NullReferenceException">
		///    Is thrown when revit families' data is null.
		/// </exception>
		protected void SetReportDefinitionViewModels(List<IReportDefinition> reportDefinitions)
		{
			_reportDefinitions = reportDefinitions;
			// The report director is loaded before families are set, so each new view model below
			// is built against current director data.
			SytaDorController.ReportDirector.Load();

			// HeaderFamilies and DataFamilies must be filled here, because SetHeaderFamily and
			// SetDataFamily below run against them.
			SetReportFamilies();

			// A null sheet family list fails here on purpose rather than later in
			// SetSheetFamilies, where the filter would receive null.
			SheetFamilies = SytaDorController.RevitFamiliesData.SheetFamilies ?? throw new NullReferenceException();

			// Each call rebuilds every view model from the stored definitions, so the load default
			// sheets command can re-run this method and previously built view models are replaced.
			ReportDefinitionViewModels = new List<ReportDefinitionViewModel>(
				_reportDefinitions.Select(n => new ReportDefinitionViewModel(n)));

			// The three passes run in order header, data, sheet; each pass covers all view models
			// before the next begins.
			foreach (var viewModel in ReportDefinitionViewModels)
			{
				SetHeaderFamily(viewModel);
			}

			foreach (var viewModel in ReportDefinitionViewModels)
			{
				SetDataFamily(viewModel);
			}

			foreach (var viewModel in ReportDefinitionViewModels)
			{
				SetSheetFamilies(viewModel);
			}
		}

		/// <summary>
		///    The set current schedule.
		/// </summary>
		protected void SetCurrentSchedule()
		{
			// With nothing selected, selectedElementId is the default value, and the fallback
			// below picks the first view model.
			var selectedElementId = SytaDorController.SelectedElementsIds.FirstOrDefault();

			// The null check covers only ReportDefinition; a definition with a null Owner throws
			// here. An empty list leaves CurrentReportDefinitionViewModel null.
			CurrentReportDefinitionViewModel = ReportDefinitionViewModels.FirstOrDefault(n =>
					n.ReportDefinition?.Owner.Id == selectedElementId)
				?? ReportDefinitionViewModels.FirstOrDefault();
		}

		#region Bindable properties

		/// <summary>
		///    Gets or sets the report definition view models.
		/// </summary>
		public List<ReportDefinitionViewModel> ReportDefinitionViewModels
		{
			get => _reportDefinitionViewModels;

			set
			{
				_reportDefinitionViewModels = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///    Gets or sets the selected items.
		/// </summary>
		public IList SelectedItems
		{
			get => _selectedItems;

			set
			{
				_selectedItems = value;
				// Only ReportDefinitionViewModel items are kept; other item types in the selection
				// are dropped. A null assignment throws here.
				SelectedReportDefinitionViewModels = SelectedItems.OfType<ReportDefinitionViewModel>().ToList();
			}
		}

		/// <summary>
		///    Gets or sets the selected report definition view models.
		/// </summary>
		public List<ReportDefinitionViewModel> SelectedReportDefinitionViewModels { get; set; }

		/// <summary>
		///    Gets or sets the current report definition view model.
		/// </summary>
		public ReportDefinitionViewModel CurrentReportDefinitionViewModel
		{
			get => _currentReportDefinitionViewModel;

			set
			{
				try
				{
					// The value is stored and announced before the tab logic runs, so the tab
					// handlers below read the new current view model.
					_currentReportDefinitionViewModel = value;
					OnPropertyChanged();

					if (CurrentReportDefinitionViewModel == null)
					{
						return;
					}

					// At most one tab branch runs: schedule data first, then report preview. Any
					// other case switches to the settings tab.
					if (IsSelectedScheduleDataTab)
					{
						CurrentReportDefinitionViewModel.SetScheduleDataTable();
					}
					else if (IsSelectedReportPreviewTab)
					{
						// The preview tab can only show sheets of a created report; otherwise the
						// view falls back to settings.
						if (ReportIsCreated)
						{
							RefreshReportSheetIds();
						}
						else
						{
							IsSelectedSettingsTab = true;
						}
					}
					else
					{
						IsSelectedSettingsTab = true;
					}
				}
				catch (Exception exception)
				{
					// Exceptions are logged, not rethrown, so a failing tab refresh never stops
					// the selection change from the binding.
					Logger.Error(exception);
				}
			}
		}

		/// <summary>
		///    Gets or sets the clipboard report definition.
		/// </summary>
		public IReportDefinition ClipboardReportDefinition { get; set; }

		/// <summary>
		///    Gets or sets the report sheet ids.
		/// </summary>
		public ObservableCollection<int> ReportSheetIds
		{
			get => _reportSheetIds;

			set
			{
				_reportSheetIds = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///    Gets or sets the current sheet id.
		/// </summary>
		public int CurrentSheetId
		{
			get => _currentSheetId;

			set
			{
				try
				{
					// Equal values return early, so ShowedSheetId is only recomputed on a real
					// change.
					if (_currentSheetId == value)
					{
						return;
					}

					_currentSheetId = value;
					OnPropertyChanged();

					// A sheet is only shown while the preview tab is active; 0 means no sheet is
					// shown.
					ShowedSheetId = IsSelectedReportPreviewTab ? CurrentSheetId : 0;
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
			}
		}

		/// <summary>
		///    Gets or sets the showed sheet id.
		/// </summary>
		public int ShowedSheetId
		{
			get => _showedSheetId;

			set
			{
				_showedSheetId = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///    Gets a value indicating whether report is created.
		/// </summary>
		private bool ReportIsCreated => CurrentReportDefinitionViewModel?.ReportDefinition.IsCreated ?? false;

		/// <summary>
		///    Gets or sets a value indicating whether is schedule report.
		/// </summary>
		public bool IsScheduleReport
		{
			get => _isScheduleReport;

			set
			{
				_isScheduleReport = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///    Gets or sets a value indicating whether is selected settings tab.
		/// </summary>
		public bool IsSelectedSettingsTab
		{
			get => _isSelectedSettingsTab;

			set
			{
				try
				{
					_isSelectedSettingsTab = value;
					OnPropertyChanged();
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
			}
		}

		/// <summary>
		///    Gets or sets a value indicating whether is selected schedule data tab.
		/// </summary>
		public bool IsSelectedScheduleDataTab
		{
			get => _isSelectedScheduleDataTabTable;

			set
			{
				try
				{
					_isSelectedScheduleDataTabTable = value;
					OnPropertyChanged();

					// This refreshes the table on any set, including deselection (false), not only
					// when the tab becomes active.
					CurrentReportDefinitionViewModel?.SetScheduleDataTable();
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
			}
		}

		/// <summary>
		///    Gets or sets a value indicating whether is selected report preview tab.
		/// </summary>
		public bool IsSelectedReportPreviewTab
		{
			get => _isSelectedReportPreviewTab;

			set
			{
				try
				{
					_isSelectedReportPreviewTab = value;
					OnPropertyChanged();

					// This runs on every set of the flag, including false. If no current view
					// model exists, the call throws and the exception is logged below.
					RefreshReportSheetIds();
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
			}
		}

		/// <summary>
		///    Gets or sets the header families.
		/// </summary>
		public List<IRevitFamily> HeaderFamilies
		{
			get => _headerFamilies;

			set
			{
				_headerFamilies = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///    Gets or sets the data families.
		/// </summary>
		public List<IRevitFamily> DataFamilies
		{
			get => _dataFamilies;

			set
			{
				_dataFamilies = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///    Gets or sets the sheet families.
		/// </summary>
		public List<IRevitFamily> SheetFamilies
		{
			get => _sheetFamilies;

			set
			{
				_sheetFamilies = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///    The set sheet families.
		/// </summary>
		/// <param name="reportDefinitionViewModel">
		///    The report definition view model.
		/// </param>
		private void SetSheetFamilies(ReportDefinitionViewModel reportDefinitionViewModel)
		{
			var reportDefinition = reportDefinitionViewModel.ReportDefinition;

			// Only missing symbols get a default family; a definition that already has a symbol
			// keeps its own choice.
			if (reportDefinition.FirstSheetSymbol == null)
			{
				// The first sheet family is the first sheet family matching all first-sheet filter
				// strings, or whatever the filter returns when none match.
				reportDefinitionViewModel.FirstSheetFamily = SytaDorElementFilter.GetFirstFilteredElement(
					SheetFamilies,
					FilterMode.And,
					ReportDefinition.FirstA3FilterStrings);
			}

			if (reportDefinition.NextSheetSymbol == null)
			{
				reportDefinitionViewModel.NextSheetFamily = SytaDorElementFilter.GetFirstFilteredElement(
					SheetFamilies,
					FilterMode.And,
					ReportDefinition.NextA3FilterStrings);
			}
		}

		/// <summary>
		///    The refresh report sheet ids.
		/// </summary>
		private void RefreshReportSheetIds()
		{
			// Resetting to 0 first forces the setter to fire again when the first id equals the
			// previous one. It also makes the condition below always true, so the first sheet id
			// is always taken.
			CurrentSheetId = 0;
			ReportSheetIds = new ObservableCollection<int>(CurrentReportDefinitionViewModel.ReportDefinition.Report.SheetInstanceIds);

			if (CurrentSheetId == 0 || !ReportSheetIds.Contains(CurrentSheetId))
			{
				// For an empty id list, FirstOrDefault yields 0, which means no sheet.
				CurrentSheetId = ReportSheetIds.FirstOrDefault();
			}
		}

		/// <summary>
		///    Gets or sets a value indicating whether overview report is open.
		/// </summary>
		public bool OverviewReportIsOpen
		{
			get => _overviewReportIsOpen;

			set
			{
				_overviewReportIsOpen = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///    Gets or sets a value indicating whether old report sheets exist.
		/// </summary>
		public bool OldReportSheetsExist
		{
			get => _oldReportSheetsExist;

			set
			{
				_oldReportSheetsExist = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///    Gets or sets a value indicating whether delete old report sheets is open.
		/// </summary>
		public bool DeleteOldReportSheetsIsOpen
		{
			get => _deleteOldReportSheetsIsOpen;

			set
			{
				_deleteOldReportSheetsIsOpen = value;
				OnPropertyChanged();
			}
		}

		#endregion Bindable properties

		#region Command handler

		/// <summary>
		///    Gets the close settings command.
		/// </summary>
		public ICommand CloseSettingsCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () => true,
				CommandAction = () =>
				{
					try
					{
						OverviewReportIsOpen = false;
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			};

		/// <summary>
		///    Gets the close delete old report sheets command.
		/// </summary>
		public ICommand CloseDeleteOldReportSheetsCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () => true,
				CommandAction = () =>
				{
					try
					{
						DeleteOldReportSheetsIsOpen = false;
						// Closing the dialog checks again, because sheets may have been deleted
						// while it was open.
						CheckOldReportSheets();
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			};

		/// <summary>
		///    Gets the load default sheets command.
		/// </summary>
		public ICommand LoadDefaultSheetsCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () => true,
				CommandAction = () =>
				{
					try
					{
						SytaDorController.FamilyLoader.LoadDefaultSheetFamilies();
						SytaDorController.RevitFamiliesData.RefreshSheetFamilies();
						// The view models are rebuilt so that missing sheet symbols pick up the
						// newly loaded default families.
						SetReportDefinitionViewModels(_reportDefinitions);
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			};

		/// <summary>
		///    Gets the report settings command.
		/// </summary>
		public ICommand ReportSettingsCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () => true,
				CommandAction = () =>
				{
					try
					{
						ResetSelection();

						OverviewReportIsOpen = true;
						IsSelectedSettingsTab = true;
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			};

		/// <summary>
		///    Gets the schedule preview command.
		/// </summary>
		public ICommand SchedulePreviewCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () => true,
				CommandAction = () =>
				{
					try
					{
						ResetSelection();

						OverviewReportIsOpen = true;
						IsSelectedScheduleDataTab = true;
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			};

		/// <summary>
		///    Gets the report preview command.
		/// </summary>
		public ICommand ReportPreviewCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () => CurrentReportDefinitionViewModel?.ReportDefinition.IsCreated ?? false,
				CommandAction = () =>
				{
					try
					{
						ResetSelection();

						OverviewReportIsOpen = true;
						IsSelectedReportPreviewTab = true;
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			};

		/// <summary>
		///    The reset selection.
		/// </summary>
		private void ResetSelection()
		{
			/* just select current report if multiple selection is populated */
			if (SelectedReportDefinitionViewModels?.Count > 1)
			{
				// With more than one report selected, the selection collapses to the current
				// report, so the overview acts on a single report. A null selection list is left
				// as it is.
				SelectedReportDefinitionViewModels = new List<ReportDefinitionViewModel> { CurrentReportDefinitionViewModel };
			}
		}

		/// <summary>
		///    Gets the copy report settings command.
		/// </summary>
		public ICommand CopyReportSettingsCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () =>
					SelectedReportDefinitionViewModels?.Count == 1,
				CommandAction = () =>
				{
					try
					{
						var reportDefinition = CurrentReportDefinitionViewModel.ReportDefinition;
						// The copy has no owner, which is passed as null, and copies the size
						// fields through the Size constructor, so later edits to the source fields
						// do not change the clipboard.
						ClipboardReportDefinition = new ReportDefinition(
							null,
							reportDefinition.ReportType,
							reportDefinition.Direction)
						{
							HeaderSymbol = reportDefinition.HeaderSymbol,
							DataSymbol = reportDefinition.DataSymbol,
							FirstSheetSymbol = reportDefinition.FirstSheetSymbol,
							NextSheetSymbol = reportDefinition.NextSheetSymbol,
							FirstSheetFields = new Size(reportDefinition.FirstSheetFields),
							NextSheetFields = new Size(reportDefinition.NextSheetFields),
							UpdateItemPositions = reportDefinition.UpdateItemPositions
						};
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			};

		/// <summary>
		///    Gets the paste report settings command.
		/// </summary>
		public ICommand PasteReportSettingsCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () =>
					/* disallowed if clipboard is empty */
					ClipboardReportDefinition != null,
				CommandAction = () =>
				{
					try
					{
						// In the overview only the current report gets the settings; otherwise
						// every selected report gets them.
						if (OverviewReportIsOpen)
						{
							PasteSettings(CurrentReportDefinitionViewModel);
						}
						else
						{
							foreach (var reportDefinitionViewModel in SelectedReportDefinitionViewModels)
							{
								PasteSettings(reportDefinitionViewModel);
							}
						}
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			};

		/// <summary>
		///    The paste settings.
		/// </summary>
		/// <param name="reportDefinitionViewModel">
		///    The report definition view model.
		/// </param>
		private void PasteSettings(ReportDefinitionViewModel reportDefinitionViewModel)
		{
			// The family comes from the symbol, so a null symbol clears both the family and the
			// symbol.
			reportDefinitionViewModel.HeaderFamily = ClipboardReportDefinition.HeaderSymbol?.RevitFamily;
			reportDefinitionViewModel.HeaderSymbol = ClipboardReportDefinition.HeaderSymbol;

			reportDefinitionViewModel.DataFamily = ClipboardReportDefinition.DataSymbol?.RevitFamily;
			reportDefinitionViewModel.DataSymbol = ClipboardReportDefinition.DataSymbol;

			reportDefinitionViewModel.FirstSheetFamily = ClipboardReportDefinition.FirstSheetSymbol?.RevitFamily;
			reportDefinitionViewModel.FirstSheetSymbol = ClipboardReportDefinition.FirstSheetSymbol;

			reportDefinitionViewModel.NextSheetFamily = ClipboardReportDefinition.NextSheetSymbol?.RevitFamily;
			reportDefinitionViewModel.NextSheetSymbol = ClipboardReportDefinition.NextSheetSymbol;

			// New Size instances are made so that several pasted reports do not share one field
			// object with the clipboard.
			reportDefinitionViewModel.ReportDefinition.FirstSheetFields = new Size(ClipboardReportDefinition.FirstSheetFields);
			reportDefinitionViewModel.ReportDefinition.NextSheetFields = new Size(ClipboardReportDefinition.NextSheetFields);
			reportDefinitionViewModel.ReportDefinition.UpdateItemPositions = ClipboardReportDefinition.UpdateItemPositions;
		}

		/// <summary>
		///    Gets the create reports command.
		/// </summary>
		public ICommand CreateReportCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () =>
					SelectedReportDefinitionViewModels?.Count > 0 && SelectedReportDefinitionViewModels.All(n => n.ReportDefinition?.IsCreated == false),
				CommandAction = () =>
				{
					try
					{
						ProgressBarController.Title = ProgressBarDescriptions.TitleCreatingReports;
						// The step count equals the number of selected reports; NextStep is called
						// once per report.
						ProgressBarController.ShowProgressBar1(SelectedReportDefinitionViewModels.Count);

						foreach (var reportDefinition in SelectedReportDefinitionViewModels.Select(n =>
							n.ReportDefinition))
						{
							ProgressBarController.NextStep1(reportDefinition.Title);
							SytaDorController.ReportDirector.CreateReport(reportDefinition);
						}
					}
					finally
					{
						ProgressBarController.Close();
						SytaDorController.ReportDirector.ShowReportErrors();
					}
				}
			};

		/// <summary>
		///    Gets the refresh report command.
		/// </summary>
		public ICommand RefreshReportCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () =>
					SelectedReportDefinitionViewModels?.Count > 0 && SelectedReportDefinitionViewModels.All(n => n.ReportDefinition?.IsCreated ?? false),
				CommandAction = () =>
				{
					try
					{
						ProgressBarController.Title = ProgressBarDescriptions.TitleUpdatingReports;
						ProgressBarController.ShowProgressBar1(SelectedReportDefinitionViewModels.Count);

						foreach (var reportDefinition in SelectedReportDefinitionViewModels.Select(n => n.ReportDefinition))
						{
							ProgressBarController.NextStep1(reportDefinition.Title);
							SytaDorController.ReportDirector.RefreshReport(reportDefinition);
						}

						// Refreshing the sheets can change the sheet ids, so the preview list is
						// reloaded from the current report.
						RefreshReportSheetIds();
					}
					finally
					{
						ProgressBarController.Close();
						SytaDorController.ReportDirector.ShowReportErrors();
					}
				}
			};

		/// <summary>
		///    Gets the open report command.
		/// </summary>
		public ICommand OpenReportCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () =>
					SelectedReportDefinitionViewModels?.Count == 1 &&
					(CurrentReportDefinitionViewModel?.ReportDefinition.IsCreated ?? false),
				CommandAction = () =>
				{
					// The preview is disposed before opening, so the sheet is not held by the
					// preview.
					SytaDorController.PreviewController.Dispose();

					// A sheet chosen in the preview opens directly. 0 means none is chosen, so the
					// report itself is opened.
					if (CurrentSheetId != 0)
					{
						SytaDorController.ReportDirector.OpenReport(CurrentSheetId);
					}
					else
					{
						SytaDorController.ReportDirector.OpenReport(CurrentReportDefinitionViewModel.ReportDefinition);
					}
				}
			};

		/// <summary>
		///    Gets the delete report command.
		/// </summary>
		public ICommand DeleteReportCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () =>
					SelectedReportDefinitionViewModels?.Count > 0 && SelectedReportDefinitionViewModels.All(n => n.ReportDefinition?.IsCreated ?? false),
				CommandAction = () =>
				{
					try
					{
						// The preview tab is left before deleting, so it does not show sheets that
						// are being removed.
						if (IsSelectedReportPreviewTab)
						{
							IsSelectedSettingsTab = true;
						}

						SytaDorController.PreviewController.Dispose();
						ProgressBarController.Title = ProgressBarDescriptions.TitleDeletingReports;
						ProgressBarController.ShowProgressBar1(SelectedReportDefinitionViewModels.Count);

						foreach (var reportDefinition in SelectedReportDefinitionViewModels.Select(n => n.ReportDefinition))
						{
							ProgressBarController.NextStep1(reportDefinition.Title);
							SytaDorController.ReportDirector.DeleteReport(reportDefinition);
						}
					}
					finally
					{
						ProgressBarController.Close();
					}
				}
			};

		/// <summary>
		///    Gets the delete old report sheets command.
		/// </summary>
		public ICommand DeleteOldReportSheetsCommand =>
			new CommandHandler
			{
				CanExecuteFunc = () => true,
				CommandAction = () =>
				{
					try
					{
						DeleteOldReportSheetsIsOpen = true;
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
				}
			};

		#endregion Command handler

		/// <summary>
		///    The destroy.
		/// </summary>
		public void Destroy()
		{
			// Clearing the shown sheet and closing both dialogs resets the view state before the
			// screen goes away.
			ShowedSheetId = 0;
			DeleteOldReportSheetsIsOpen = false;
			OverviewReportIsOpen = false;
		}
	}
}
