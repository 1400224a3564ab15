/*
 * Loads the list of newer versions in the background as soon as the view model is built. It then
 * exposes that list and the update and close commands to the update window. The constructor starts
 * LoadVersions without awaiting it. LoadVersions fills Versions from
 * CheckVersion.GetNewerVersions, or on failure logs the error and sets Message. In both cases it
 * then announces IsUpdateAvailable, which UpdateCommand's CanExecute reads. The hosting window
 * must set CloseUpdateWindowAction, or both commands leave the window open.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DraneDex.Helpers.Common;
using DraneDex.ServicePrograms.About.Versions;

namespace DraneDex.ServicePrograms.About.Pages.Update
{
    /// <summary>
    /// Lists the versions newer than the one AboutWindow was opened with, newest first, and
    /// starts the web installer (shipped beside the add-in) to install the latest.
    /// </summary>
    public class UpdateViewModel : NotifyPropertyChanged
    {
        private const string WebInstallerFileName = "DraneDex.ServicePrograms.WebInstaller.exe";
        private string _message;

        public UpdateViewModel()
        {
            // The task is kept so callers can await or observe loading. Failures are caught inside
            // LoadVersions, so the task itself completes without an exception.
            VersionsLoading = LoadVersions();
        }

        public Action CloseUpdateWindowAction { get; set; }

        public ObservableCollection<VersionModel> Versions { get; } = new ObservableCollection<VersionModel>();

        public Task VersionsLoading { get; }

        public bool IsUpdateAvailable => Versions.Any();

        /// <summary>
        /// Why the version check failed, if it did.
        /// </summary>
        public string Message
        {
            get => _message;
            private set
            {
                _message = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A new command object is built on every read. It can run only once Versions holds at
        /// least one entry.
        /// </summary>
        public ICommand UpdateCommand => new CommandHandler { CanExecuteFunc = () => IsUpdateAvailable, CommandAction = StartUpdate };

        public ICommand CloseCommand => new CommandHandler { CommandAction = () => CloseUpdateWindowAction?.Invoke() };

        private async Task LoadVersions()
        {
            try
            {
                var versions = await CheckVersion.GetNewerVersions(AboutWindow.Version);
                // An empty reply leaves Versions empty, so no update is offered. A null reply
                // makes OrderByDescending throw, and the catch below turns that into Message.
                foreach (var versionDto in versions.OrderByDescending(n => n.VersionNumber))
                    Versions.Add(new VersionModel(versionDto));
            }
            catch (Exception exception)
            {
                Logger.Logger.Error(exception);
                Message = exception.Message;
            }
            // IsUpdateAvailable is computed and adding to Versions does not announce it, so it is
            // raised here after both success and failure.
            OnPropertyChanged(nameof(IsUpdateAvailable));
        }

        private void StartUpdate()
        {
            // The installer is looked up beside the add-in assembly. If Process.Start throws, the
            // close action below is skipped and the window stays open.
            Process.Start(Path.Combine(AssemblyHelper.ExecutingAssemblyDirectory, WebInstallerFileName));
            CloseUpdateWindowAction?.Invoke();
        }
    }
}
