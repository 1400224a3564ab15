using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Windows;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace DraneDex.ServicePrograms.Logger
{
    [SuppressMessage("ReSharper", "UnusedMethodReturnValue.Global")]
    public class Logger
    {
        private const    string Name = "79A280A9-015A-4296-876D-5F382796D676";
        private static Logger    _instance;
        private readonly NLog.Logger    _logger;

        /// <summary>Wird angegeben, ob die Protokollierung in die IDE Konsole ein- bzw. ausgeschaltet sein soll.</summary>
        public static bool IsWriteToConsole { get; set; }

        /// <summary>Gibt an, ob das Protokollierungslevel in der Konsole mit ausgegeben werden soll.</summary>
        public static bool IsShowLogLevelInConsole { get; set; }


        // ------------------------------------------------------------------------


        /// <summary>Konstruktor</summary>
        private Logger()
        {
            // Any failure here is only shown in a message box and swallowed, leaving _logger null;
            // the next call through Instance then builds a new Logger.
            try
            {
                // Ablageverzeichnis für Logs
                Assembly callingAssembly = Assembly.GetCallingAssembly();
                string directory    = Path.GetDirectoryName(new Uri(callingAssembly.CodeBase).LocalPath);
                // Checked up front so a bad path surfaces in the message box instead of as a later
                // NLog write failure.
                if (!Directory.Exists(directory)) throw new DirectoryNotFoundException(directory);
                string logDirectory = Path.Combine(directory, "Logs/");


                // Protokollierung konfigurieren
                LoggingConfiguration config = new LoggingConfiguration();

                // Both targets roll over daily or above 16 MiB, whichever comes first, and keep at
                // most 20 archives each; archive names carry the short date plus a rolling number.
                FileTarget allTarget = new FileTarget("allFileTarget")
                                       {
                                           FileName                  = logDirectory + "Debug.log",
                                           Layout                    = @"${longdate} ${uppercase:${level}} ${message} ",
                                           ArchiveFileName           = logDirectory + @"Debug.${shortdate}.{#}.log",
                                           ArchiveAboveSize          = 16777216, // 16 * 1024 * 1024 Bytes = 16 Mb
                                           ArchiveEvery              = FileArchivePeriod.Day,
                                           ArchiveNumbering          = ArchiveNumberingMode.Rolling,
                                           MaxArchiveFiles           = 20
                                       };
                // Unlike the debug target's layout, this one has no trailing space.
                const string logLayout  = @"${longdate} ${uppercase:${level}} ${message}";
                FileTarget   errorTarget = new FileTarget("errorFileTarget")
                                           {
                                               FileName         = logDirectory + "Error.log",
                                               Layout           = logLayout,
                                               ArchiveFileName  = logDirectory + @"Error.${shortdate}.{#}.log",
                                               ArchiveAboveSize = 16777216, // 16 * 1024 * 1024 Bytes = 16 Mb
                                               ArchiveEvery     = FileArchivePeriod.Day,
                                               ArchiveNumbering = ArchiveNumberingMode.Rolling,
                                               MaxArchiveFiles  = 20
                                           };

                // Rules for mapping loggers to targets            
                config.AddTarget(allTarget);
                // Both targets must be registered before the rules that refer to them.
                config.AddTarget(errorTarget);  // Error, Fatal
                // Errors and fatals match both rules, so they are written to Debug.log and to
                // Error.log.
                config.AddRuleForAllLevels(allTarget);                  // all to file
                config.AddRule(LogLevel.Error, LogLevel.Fatal, errorTarget); // only errors to file

                // Apply config           
                LogManager.Configuration = config;

                // The fixed name is what Instance compares against to decide whether an instance
                // already exists.
                _logger = LogManager.GetLogger(Name);
            }
            catch (Exception e)
            {
                // A WPF message box blocks until dismissed, so a failing configuration halts the
                // first logging call in a console or unattended run.
                ShowMessage($"{e.Message}\n{e.StackTrace}");
            }
        }

        /// <summary>Zeigt die Meldung in einer MessageBox (eigene Methode, damit der Konstruktor ohne WPF läuft).</summary>
        private static void ShowMessage(string message) => MessageBox.Show(message);


        // ------------------------------------------------------------------------

        /// <summary>Instanz (<see cref="_instance"/>) für dieses Objekt mit dem Namen (<see cref="Name"/>) darf nur einmal (1x) erzeugt werden.</summary>
        private static Logger Instance
        {
            // There is no lock, so concurrent first calls can each build a Logger and reapply the
            // NLog configuration.
            get
            {
                // The instance is reused only while its NLog logger carries this name; if
                // construction failed, _logger stays null and a new instance is built.
                if (_instance?._logger?.Name == Name) return _instance;
                return _instance = new Logger();
            }
        }

        /// <summary>Gibt den Zugriff auf den Logger.</summary>
        public static NLog.Logger Log => Instance._logger;



        // ------------------------------------------------------------------------

        /// <summary>Erweiterung der Protokollierung. Schreibt einen debug-Eintrag in die Protokolldatei.</summary>
        public static void Debug()
        {
            // An empty message still produces a line with timestamp and level, usable as a visual
            // separator.
            Log.Debug(string.Empty);

            WriteToConsole(LogLevel.Debug, string.Empty);
        }

        /// <summary>Erweiterung der Protokollierung. Schreibt einen debug-Eintrag in die Protokolldatei.</summary>
        /// <param name="message">Inhalt des Eintrags bzw. der Meldung</param>
        public static void Debug(string message)
        {
            Log.Debug(message);

            WriteToConsole(LogLevel.Debug, message);
        }

        /// <summary>Erweiterung der Protokollierung. Schreibt einen debug-Eintrag in die Protokolldatei.</summary>
        /// <param name="exception"><see cref="Exception"/> Instanz</param>
        public static void Debug(Exception exception)
        {
            Log.Debug(exception);

            WriteToConsole(LogLevel.Debug, exception);
        }

        // ------------

        /// <summary>Erweiterung der Protokollierung. Schreibt einen Fehler-Eintrag in die Protokolldatei.</summary>
        public static void Error()
        {
            Log.Error(string.Empty);

            WriteToConsole(LogLevel.Error, string.Empty);
        }

        /// <summary>Erweiterung der Protokollierung. Schreibt einen Fehler-Eintrag in die Protokolldatei.</summary>
        /// <param name="message">Inhalt des Eintrags bzw. der Meldung</param>
        public static void Error(string message)
        {
            Log.Error(message);

            WriteToConsole(LogLevel.Error, message);
        }

        /// <summary>Erweiterung der Protokollierung. Schreibt einen Fehler-Eintrag in die Protokolldatei.</summary>
        /// <param name="exception"><see cref="Exception"/> Instanz</param>
        public static void Error(Exception exception)
        {
            Log.Error(exception);

            WriteToConsole(LogLevel.Error, exception);
        }

        // ------------

        /// <summary>Erweiterung der Protokollierung. Schreibt einen Informations-Eintrag in die Protokolldatei.</summary>
        public static void Info()
        {
            Log.Info(string.Empty);

            WriteToConsole(LogLevel.Info, string.Empty);
        }

        /// <summary>Erweiterung der Protokollierung. Schreibt einen Informations-Eintrag in die Protokolldatei.</summary>
        /// <param name="message">Inhalt des Eintrags bzw. der Meldung</param>
        public static void Info(string message)
        {
            Log.Info(message);

            WriteToConsole(LogLevel.Info, message);
        }

        /// <summary>Erweiterung der Protokollierung. Schreibt einen Informations-Eintrag in die Protokolldatei.</summary>
        /// <param name="exception"><see cref="Exception"/> Instanz</param>
        public static void Info(Exception exception)
        {
            Log.Info(exception);

            WriteToConsole(LogLevel.Info, exception);
        }

        // ------------

        /// <summary>Erweiterung der Protokollierung</summary>
        public static void Warn()
        {
            Log.Warn(string.Empty);

            WriteToConsole(LogLevel.Warn, string.Empty);
        }

        /// <summary>Erweiterung der Protokollierung</summary>
        public static void Warn(string message)
        {
            Log.Warn(message);

            WriteToConsole(LogLevel.Warn, message);
        }

        /// <summary>Erweiterung der Protokollierung</summary>
        public static void Warn(Exception exception)
        {
            Log.Warn(exception);

            WriteToConsole(LogLevel.Warn, exception);
        }

        #region WriteToConsole

        /// <summary>Ausgabe in die Konsole</summary>
        private static void WriteToConsole(LogLevel logLevel,string message)
        {
            // The level prefix is the NLog level name in upper case followed by a tab, e.g.
            // "DEBUG\t"; the console echo is independent of the NLog rules and has no timestamp.
            if (IsWriteToConsole) Console.WriteLine($@"{(IsShowLogLevelInConsole ? logLevel.Name.ToUpper() + "\t" : string.Empty)}{message}");
        }

        /// <summary>Ausgabe in die Konsole</summary>
        private static void WriteToConsole(LogLevel logLevel, Exception exception)
        {
            // The exception is formatted through its ToString, so the console shows type, message
            // and stack trace.
            if (IsWriteToConsole) Console.WriteLine($@"{(IsShowLogLevelInConsole ? logLevel.Name.ToUpper() + "\t" : string.Empty)}{exception}");
        }

        #endregion



        /// <summary>Schreibt das Starten des Befehls (Methode) ins Protokoll.</summary>
        public static void LogMethodStart(string commandName) => LogMethodStatus(commandName, "START");

        /// <summary>Schreibt das Ausführen des Befehls (Methode) ins Protokoll.</summary>
        public static void LogMethodDone(string commandName) => LogMethodStatus(commandName, "DONE");

        /// <summary>Schreibt das Abbrechen des Befehls (Methode) ins Protokoll.</summary>
        public static void LogMethodCancel(string commandName) => LogMethodStatus(commandName, "CANCEL");

        /// <summary>Schreibt einen Status eines Befehls (Methode) ins Protokoll.</summary>
        public static void LogMethodStatus(string commandName, string status)
        {
            // Written at Info level through the instance directly, bypassing WriteToConsole, so
            // status lines never reach the console. Example: ("Export", "DONE") gives "Export -
            // 'DONE'".
            Instance._logger.Info(commandName + " - '" + status + "'");
        }
    }
}
