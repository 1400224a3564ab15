/*
 * Maps version records from the update server into view models and builds the update page.
 * VersionModel copies each VersionDto field one to one and shares the same Changes list rather
 * than building a new one. UpdatePage hands AboutWindow.CloseAction to its view model at
 * construction, so a window must have set that static first, or the view model receives null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.ServicePrograms.About.Pages.Update
{
    using DraneDex.ServicePrograms.About.Versions;

    public class VersionModel
    {
        #pragma warning disable 1591

        public int Id { get; set; }
        public Version VersionNumber { get; set; }
        public DateTime? Date { get; set; }
        public bool IsBeta { get; set; }
        public IList<string> Changes { get; set; }
        
        public VersionModel(VersionDto versionDto)
        {
            Id = versionDto.Id;
            VersionNumber = versionDto.VersionNumber;
            Date = versionDto.Date;
            IsBeta = versionDto.IsBeta;
            Changes = versionDto.Changes;
        }
    }

    public partial class UpdatePage : Page
    {
        #region Constructors
        #pragma warning restore 1591

        public UpdatePage()
        {
            #pragma warning disable 1591
            
            try
            {
                InitializeComponent();
            }
            catch(Exception exception)
            {
                // A markup failure is only logged, so the page still gets its DataContext and
                // construction does not throw.
                Logger.Logger.Warn(exception);
            }
            #pragma warning restore

            DataContext = new UpdateViewModel()
            {
                CloseUpdateWindowAction = AboutWindow.CloseAction
            };
        }
        
        #pragma warning restore
        #endregion
    }
}
