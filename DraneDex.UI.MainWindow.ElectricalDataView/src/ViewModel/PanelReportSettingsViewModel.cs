/*
 * Prepares a report definition for panel reports. It loads the header, data and sheet family lists
 * from the shared families data and fills empty symbol slots with defaults. SetReportDefinition is
 * the entry point: it replaces the three lists, stores the definition, picks default families for
 * empty slots, then copies this view model's symbols into the definition's empty slots. Both
 * commands load default families, refresh the shared lists and run SetReportDefinition again on
 * the current definition through RefreshSymbols. Newly loaded families can then fill slots that
 * are still empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Filters;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.MainWindow.Reports.ViewModel;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    /// <summary>
    /// Fills unset header, data and sheet symbols of a report definition from the available
    /// families.
    /// </summary>
    public abstract class PanelReportSettingsViewModel : ReportDefinitionViewModel
    {
        /// <summary>
        /// Filled only from the shared families data in SetReportDefinition, which never stores a
        /// null list here.
        /// </summary>
        private List<IRevitFamily> _headerFamilies;
        private List<IRevitFamily> _dataFamilies;
        private List<IRevitFamily> _sheetFamilies;
        
        public void SetReportDefinition(IReportDefinition reportDefinition)
        {
            // Fails fast if any family list is missing, before the report definition is touched.
            HeaderFamilies = SytaDorController.RevitFamiliesData.PowerPanelHeaderReportFamilies
                             ?? throw new NullReferenceException();
            // The checks run in order, so if this one throws, HeaderFamilies has already been
            // replaced and has raised its change notification.
            DataFamilies = SytaDorController.RevitFamiliesData.PowerPanelDataReportFamilies
                           ?? throw new NullReferenceException();
            SheetFamilies = SytaDorController.RevitFamiliesData.SheetFamilies
                            ?? throw new NullReferenceException();

            // Stored before SetFamilies runs, because the sheet checks there and
            // ValidateReportDefinitionSymbols read it. A null definition therefore throws inside
            // SetFamilies.
            ReportDefinition = reportDefinition;

            // Chooses defaults only for empty slots, then copies the chosen symbols into the
            // definition's empty slots. Values the user already set are kept.
            SetFamilies();
            ValidateReportDefinitionSymbols();
        }

        private void SetFamilies()
        {
            // Takes the first header family. When the list is empty the family is set to null.
            if (HeaderSymbol == null)
                HeaderFamily = HeaderFamilies.FirstOrDefault();

            // The header and data checks read this view model's own symbols, while the sheet
            // checks below read the definition's slots.
            if (DataSymbol == null)
                DataFamily = DataFamilies.FirstOrDefault();

            // Picks the first sheet family whose name contains one of the A3 filter strings.
            if (ReportDefinition.FirstSheetSymbol == null)
                FirstSheetFamily = SytaDorElementFilter.GetFirstFilteredElement(SheetFamilies,
                    FilterMode.And, Model.Elements.Reports.ReportDefinition.FirstA3FilterStrings);

            if (ReportDefinition.NextSheetSymbol == null)
                NextSheetFamily = SytaDorElementFilter.GetFirstFilteredElement(SheetFamilies,
                    FilterMode.And, Model.Elements.Reports.ReportDefinition.NextA3FilterStrings);
        }

        /// <summary>
        /// Runs after SetFamilies, so the symbols chosen there are available. A definition slot
        /// stays null when the matching view model symbol is also null.
        /// </summary>
        private void ValidateReportDefinitionSymbols()
        {
            if (ReportDefinition.HeaderSymbol == null)   
                ReportDefinition.HeaderSymbol = HeaderSymbol;

            if (ReportDefinition.DataSymbol == null)
                ReportDefinition.DataSymbol = DataSymbol;

            if (ReportDefinition.FirstSheetSymbol == null)
                ReportDefinition.FirstSheetSymbol = FirstSheetSymbol;

            if (ReportDefinition.NextSheetSymbol == null)
                ReportDefinition.NextSheetSymbol = NextSheetSymbol;
        }

        /// <summary>
        /// These setters raise a change notification on every assignment, even when the same list
        /// is assigned again, so a refresh always updates bound lists.
        /// </summary>
        public List<IRevitFamily> HeaderFamilies
        {
            get { return _headerFamilies; }
            set
            {
                _headerFamilies = value;
                OnPropertyChanged(nameof(HeaderFamilies));
            }
        }

        public List<IRevitFamily> DataFamilies
        {
            get { return _dataFamilies; }
            set
            {
                _dataFamilies = value;
                OnPropertyChanged(nameof(DataFamilies));
            }
        }

        public List<IRevitFamily> SheetFamilies
        {
            get { return _sheetFamilies; }
            set
            {
                _sheetFamilies = value;
                OnPropertyChanged(nameof(SheetFamilies));
            }
        }

        /// <summary>
        /// Each read creates a new handler that can always execute. File load and file-not-found
        /// errors are ignored without logging, and any other error is logged.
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
                        // Re-runs SetReportDefinition so the newly loaded families fill any slots
                        // that are still empty.
                        RefreshSymbols();
                    }
                    catch (System.IO.FileLoadException)
                    {
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                    catch (Exception e)
                    {
                        Logger.Error(e);
                    }
                }
            };

        public ICommand LoadDefaultReportPanelScheduleCommand =>
            new CommandHandler
            {
                CanExecuteFunc = () => true,
                CommandAction = () =>
                {
                    try
                    {
                        // This inner catch takes every exception from the three calls below, file
                        // load errors included, so failures here are logged rather than silently
                        // ignored as in the sheets command.
                        try
                        {
                            SytaDorController.FamilyLoader.LoadDefaultPanelReportFamilies();
                            SytaDorController.RevitFamiliesData.RefreshPanelReportFamilies();
                            RefreshSymbols();
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                        }
                    }
                    catch (System.IO.FileLoadException)
                    {
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                    catch (Exception e)
                    {
                        Logger.Error(e);
                    }
                }
            };

        /// <summary>
        /// Reuses the stored definition, so the family lists are read again from the shared data
        /// and only slots that are still empty get filled. Symbols set earlier are kept.
        /// </summary>
        private void RefreshSymbols()
        {
            SetReportDefinition(ReportDefinition);
        }
    }
}
