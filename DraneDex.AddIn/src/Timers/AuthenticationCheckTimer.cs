/*
 * Rechecks the sign-in on a fixed interval while the ribbon panels are active, and blocks them
 * after too many ticks without a successful token refresh. Start and Stop toggle one lazily
 * created timer. Each tick requests a refresh and raises a shared attempt counter, which a
 * successful refresh sets back to zero. At the maximum, the blocking runs through the
 * SynchronizationContext captured at construction, and the counter restarts.
 */
using DraneDex.AddIn.RibbonPanels;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace DraneDex.AddIn.Timers
{
    public class AuthenticationCheckTimer
    {
        private readonly SynchronizationContext _syncContext;
        private Timer _timer;
        private bool _isStarted;
        private int _attemptNumber;
        private int _maxAttemptsNumber;

        private static AuthenticationCheckTimer _instance;

        public static AuthenticationCheckTimer Instance => _instance ?? (_instance = new AuthenticationCheckTimer());

        public AuthenticationCheckTimer()
        {
            // Elapsed fires on a thread-pool thread, so Send below relies on this context from the
            // constructing thread to reach the thread that owns the ribbon.
            _syncContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Calls while running do nothing; interval applies only when the timer is first created,
        /// while maxAttemptsNumber is replaced on every start.
        /// </summary>
        internal void Start(int maxAttemptsNumber, int interval)
        {
            if (_isStarted)
                return;

            _maxAttemptsNumber = maxAttemptsNumber;

            if (_timer == null)
            {
                _timer = new Timer(interval);
                _timer.Elapsed += TimerElapsed;
            }

            _timer.Start();
            _isStarted = true;
        }

        internal void Stop()
        {
            if (!_isStarted)
                return;

            _timer.Stop();
            _isStarted = false;
        }

        private async void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (!RibbonPanelActivator.IsActivated)
                    return;

                if (_attemptNumber > 0)
                    Logger.Info($"Authentication check attempt {_attemptNumber} of {_maxAttemptsNumber}");

                new AuthManager("YOUR_CLIENT_ID").RefreshToken((bool success) =>
                {
                    if (success)
                        _attemptNumber = 0;
                });

                // With a maximum of 3, three ticks raise the counter to 3; the fourth blocks the
                // panels unless a successful refresh has reset the counter first.
                if (_attemptNumber < _maxAttemptsNumber)
                {
                    _attemptNumber++;
                    return;
                }

                _syncContext.Send((state) =>
                {
                    Logger.Debug("Simultaneous use on on multiple PCs was detected. BIM Electrical Design has been blocked.");
                    RibbonPanelActivator.BlockRibbonPanels();
                }, null);

                _attemptNumber = 0;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }
    }
}
