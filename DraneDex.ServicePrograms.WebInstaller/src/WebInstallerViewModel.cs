/*
 * Runs a download-then-install window. On construction it asks CheckVersion for the latest release
 * to fill Version, downloads the release or beta MSI to a temp file on a worker task, then
 * launches msiexec on that file and calls CloseAction. If a process named Revit is running, it
 * shows Retry and Cancel buttons in place of the progress bar. Retry repeats only the install
 * step, on the file already downloaded.
 */
namespace DraneDex.ServicePrograms.WebInstaller;

using DraneDex.ServicePrograms.WebInstaller.Properties;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

public class WebInstallerViewModel : INotifyPropertyChanged
{
    public WebInstallerViewModel(bool isbeta)
    {
        this.ApplicationName = "BIM Electrical Design";
        this.IsBeta = isbeta;

        // Not awaited, so the version lookup runs alongside the download and Version fills in
        // whenever it finishes; its failures reach only Debug output.
        this.CheckForUpdate();

        this.Message = Resources.ResourceManager.GetString("CloseRevitWhileLoading", CultureInfo.CurrentCulture);
        this.ProgressBarVisibility = Visibility.Visible;
        this.ButtonsVisibility = Visibility.Collapsed;

        // Returns at once. CloseAction is assigned by the caller only after this constructor
        // returns, so it has to be set before the download finishes.
        this.DownloadAndStart();
    }

    private async void CheckForUpdate()
    {
        try
        {
            var latestVersion = await CheckVersion.GetLatestVersion(this.IsBeta);

            if (latestVersion != null)
            {
                this.Version = $" {latestVersion.VersionNumber}";
            }
        }
        catch (Exception exception)
        {
            Debug.WriteLine(exception);
        }
    }

    private void DownloadAndStart()
    {
        try
        {
            // Task.Run unwraps the async method, so this task completes only once the file is
            // fully written, with its path as the result.
            var distribFilePatch = Task.Run(this.GetUpdateDistrib);
            // The callback runs on the captured synchronization context, so when the model is
            // built on the UI thread, StartInstall and the message box run there.
            distribFilePatch.GetAwaiter().OnCompleted(() =>
            {
                // A failed download surfaces here, when its result is read.
                try
                {
                    this._installFile = distribFilePatch.Result;
                    this.StartInstall();
                }
                catch (Exception e)
                {
                    // Reading Result wraps a download failure in an AggregateException, so the
                    // inner exception's message is shown instead of the aggregate's generic one.
                    MessageBox.Show(e.InnerException?.Message ?? e.Message);
                }
            });
        }
        catch (Exception e)
        {
            // Catches only errors raised while scheduling the work; download errors reach the
            // inner handler.
            MessageBox.Show(e.Message);
        }
    }

    private void StartInstall()
    {
        // Retry re-enters here, so the check runs again each time, against the file downloaded
        // once.
        if (RevitIsClosed())
        {
            // The path is quoted because the temp folder may contain spaces; the window closes
            // without waiting for the installer.
            Process.Start("msiexec", "/i \"" + this._installFile + "\"");
            this.CloseAction.Invoke();
        }
        else
        {
            this.Message = Resources.CloseRevitMessage;
            this.ProgressBarVisibility = Visibility.Collapsed;
            this.ButtonsVisibility = Visibility.Visible;
        }
    }

    private static bool RevitIsClosed()
    {
        // Matches by process name without the extension; any one instance counts as open.
        return !Process.GetProcessesByName("Revit").Any();
    }

    private async Task<string> GetUpdateDistrib()
    {
        // A new Guid on each call gives each download its own file name.
        var tempInstallFilePath = Path.GetTempPath() + "SytaDorInstall" + Guid.NewGuid() + ".msi";

        using (var webClient = new WebClient())
        {
            webClient.DownloadProgressChanged += (o, e) =>
            {
                this.Progress = e.ProgressPercentage;
            };

            // The window always passes false, so there the release endpoint is used.
            string url = IsBeta ? UpdateBetaUrl : UpdateUrl;

            await webClient.DownloadFileTaskAsync(url, tempInstallFilePath);
        }

        return tempInstallFilePath;
    }

    private bool _isBeta;

    private double _progress;

    private string _applicationName;

    private string _version;

    private string _installFile;

    /// <summary>
    /// The segment is appended with no separator, so the result is a valid URL only if
    /// CheckVersion.UpdateServerUrl ends with one.
    /// </summary>
    private static string UpdateUrl => CheckVersion.UpdateServerUrl + "update";

    private static string UpdateBetaUrl => CheckVersion.UpdateServerUrl + "update/beta";

    private string _message;

    private Visibility _isBetaVisibility;

    private Visibility _progressBarVisibility;

    private Visibility _buttonsVisibility;

    public Action CloseAction { get; set; }

    private bool IsBeta
    {
        get => this._isBeta;
        set
        {
            this._isBeta = value;
            this.IsBetaVisibility = this.IsBeta ? Visibility.Visible : Visibility.Collapsed;
            this.OnPropertyChanged();
        }
    }

    public string ApplicationName
    {
        get => this._applicationName;
        set
        {
            this._applicationName = value;
            this.OnPropertyChanged();
        }
    }

    public string Version
    {
        get => this._version;
        set
        {
            this._version = value;
            this.OnPropertyChanged();
        }
    }

    public string Message
    {
        get => this._message;
        set
        {
            this._message = value;
            this.OnPropertyChanged();
        }
    }

    public double Progress
    {
        get => this._progress;

        set
        {
            this._progress = value;
            this.OnPropertyChanged();
        }
    }

    public Visibility ProgressBarVisibility
    {
        get => this._progressBarVisibility;

        set
        {
            this._progressBarVisibility = value;
            this.OnPropertyChanged();
        }
    }

    public Visibility IsBetaVisibility
    {
        get => this._isBetaVisibility;

        set
        {
            this._isBetaVisibility = value;
            this.OnPropertyChanged();
        }
    }

    public Visibility ButtonsVisibility
    {
        get => this._buttonsVisibility;

        set
        {
            this._buttonsVisibility = value;
            this.OnPropertyChanged();
        }
    }

    public ICommand RetryCommand
    {
        // A new handler is built on every read; it reruns StartInstall on the saved file and does
        // not download again.
        get => new CommandHandler(){CanExecuteFunc = () => true, CommandAction = this.StartInstall};
    }

    public ICommand CancelCommand
    {
        // Takes whatever CloseAction holds at the moment the binding reads this property.
        get => new CommandHandler(){CanExecuteFunc = () => true, CommandAction = this.CloseAction};
    }

    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
