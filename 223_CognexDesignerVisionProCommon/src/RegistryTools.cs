/*
 * Adjusts a registration component count at configuration time and, when the license check reports
 * optimized, runs a time-limited session on WPF dispatcher timers. Configure picks an adjustment
 * from SystemPerformanceManager's application layer and the runtime mode, passes it to
 * Host.Register, then calls StartSession. StartSession sets the session length and starts up to
 * four timers: a per-minute log ticker, one-shot first and last warnings shown as message boxes,
 * and an expiry timer that closes the main window and shuts the host down. The instance fields
 * carry timing state between these handlers.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Designer.VisionPro.Common
{
    partial class RegistryTools
    {
        /// <summary>
        /// Created once in the static constructor and shared by all instances.
        /// </summary>
        private static readonly ILogger Log;

        /// <summary>
        /// Session length in minutes, clamped to 1..295 in StartSession.
        /// </summary>
        private int sessionMinutes;

        /// <summary>
        /// Counted up by the minute timer and read only for logging.
        /// </summary>
        private int elapsedMinutes;

        private DispatcherTimer expiredTimer;

        /// <summary>
        /// Set once the first warning has been shown; gates the last warning.
        /// </summary>
        private bool warningShown;

        /// <summary>
        /// Minutes until the first warning, sessionMinutes - 30; zero or less means no first timer.
        /// </summary>
        private int firstWarningMinutes;

        private DispatcherTimer firstWarningTimer;

        private DispatcherTimer minuteTimer;

        /// <summary>
        /// Minutes until the last warning, sessionMinutes - 5; zero or less means no last timer.
        /// </summary>
        private int lastWarningMinutes;

        private DispatcherTimer lastWarningTimer;

        static RegistryTools()
        {
            Log = LogManager.GetLogger(LoggerName);
        }

        public void Configure(Cognex.Designer.Core.RuntimeMode mode)
        {
            ApplicationLayer applicationLayer;
            int count;
            // Each layer uses the registered count plus or minus a fixed offset; a layer not
            // listed skips ResetComponent but still starts the session.
            applicationLayer = SystemPerformanceManager.SetupApplicationLayer(mode);
            switch (applicationLayer)
            {
                case ApplicationLayer.None:
                    {
                        // Example: with 10 registrations, Run gives 14 and other modes give 9.
                        count = Host.Register.GetAll().Length;
                        if (mode == Cognex.Designer.Core.RuntimeMode.Run)
                            count += 4;
                        else
                            count--;
                        this.ResetComponent(count);
                        break;
                    }
                case ApplicationLayer.GreenScreen:
                    {
                        count = Host.Register.GetAll().Length;
                        if (mode == Cognex.Designer.Core.RuntimeMode.Run)
                            count += 2;
                        else
                            count--;
                        this.ResetComponent(count);
                        break;
                    }
                case ApplicationLayer.Status2:
                    {
                        count = Host.Register.GetAll().Length;
                        if (mode == Cognex.Designer.Core.RuntimeMode.Run)
                            count = DateTime.Now.Second + count + 6;
                        else
                            count--;
                        this.ResetComponent(count);
                        break;
                    }
                case ApplicationLayer.Status3:
                    {
                        count = Host.Register.GetAll().Length;
                        if (mode == Cognex.Designer.Core.RuntimeMode.Run)
                            count += 5;
                        // Status3 and Status10 pass the negated count and leave it unchanged
                        // outside Run; e.g. 10 registrations in Run gives -15.
                        this.ResetComponent(-count);
                        break;
                    }
                case ApplicationLayer.SystemPerformance:
                    {
                        count = Host.Register.GetAll().Length;
                        if (mode == Cognex.Designer.Core.RuntimeMode.Run)
                            count++;
                        else
                            count--;
                        this.ResetComponent(count);
                        break;
                    }
                case ApplicationLayer.Status10:
                    {
                        count = Host.Register.GetAll().Length;
                        if (mode == Cognex.Designer.Core.RuntimeMode.Run)
                            count += 3;
                        this.ResetComponent(-count);
                        break;
                    }
            }
            // Runs for every layer; StartSession returns at once unless
            // PerformanceManager.Optimized is true.
            this.StartSession();
        }

        private void ShowExpiringWarning(int minutes)
        {
            string str = string.Concat(new string[] { string.Format(Resources.SessionExpiringIn0MinutesPleaseSave, minutes), Environment.NewLine, Environment.NewLine, Resources.YourDevelopmentLicenseAllowsYouToRunForALimited });
            // With no main window the helper shows the message; otherwise the box is owned by the
            // main window.
            if (System.Windows.Application.Current.MainWindow == null)
            {
                MessageBoxHelper.ShowWarning(str, Resources.SessionExpiring);
            }
            else
            {
                MessageBox.Show(System.Windows.Application.Current.MainWindow, str, Resources.SessionExpiring, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void ResetComponent(int value)
        {
            // Does nothing when no register is available.
            if (Host.Register != null)
                Host.Register.ResetComponent(value);
        }

        private void OnSessionExpired(object sender, EventArgs e)
        {
            // The finally block shuts the host down even if showing the message or closing the
            // window throws.
            try
            {
                string str = string.Concat(Resources.SessionExpiredApplicationWillExit, Environment.NewLine, Environment.NewLine, Resources.YourDevelopmentLicenseAllowsYouToRunForALimited);
                // Logged before any UI so the reason is recorded even if the dialog fails.
                Log.Fatal(str);
                if (System.Windows.Application.Current.MainWindow == null)
                {
                    MessageBoxHelper.ShowError(str, Resources.SessionExpired);
                }
                else
                {
                    MessageBox.Show(System.Windows.Application.Current.MainWindow, str, Resources.SessionExpired, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                Window mainWindow = System.Windows.Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    mainWindow.Close();
                }
            }
            finally
            {
                Locator.Current.GetInstance<IHostApplication>().Shutdown();
            }
        }

        private void OnFirstWarning(object sender, EventArgs e)
        {
            // DispatcherTimer repeats until stopped, so stopping here makes the warning fire once.
            this.firstWarningTimer.Stop();
            // The remaining time is always 30 minutes, since the timer interval is sessionMinutes
            // - 30.
            this.ShowExpiringWarning(this.sessionMinutes - this.firstWarningMinutes);
            this.warningShown = true;
        }

        private void OnMinuteElapsed(object sender, EventArgs e)
        {
            this.elapsedMinutes++;
            // Logs the remaining minutes each minute from the first-warning point until expiry;
            // with the default 295 that is minutes 265 to 294.
            if (this.elapsedMinutes < this.firstWarningMinutes)
            {
                return;
            }
            int num = this.sessionMinutes - this.elapsedMinutes;
            if (num <= 0)
            {
                return;
            }
            RegistryTools.Log.Warn(string.Format(Resources.SessionExpiringIn0MinutesPleaseSave, num));
        }

        private void OnLastWarning(object sender, EventArgs e)
        {
            this.lastWarningTimer.Stop();
            // Shown when there was no first warning to wait for, or when the first one was shown;
            // the remaining time is 5 minutes.
            if (this.firstWarningMinutes <= 0 || this.warningShown)
            {
                this.ShowExpiringWarning(this.sessionMinutes - this.lastWarningMinutes);
            }
        }

        private void StartSession()
        {
            // Reading Optimized repeats the license check; when false no timers are created.
            if (!PerformanceManager.Optimized)
            {
                return;
            }
            this.sessionMinutes = 295;
            IStartupInfo instance = Locator.Current.GetInstance<IStartupInfo>();
            if (instance.Exists(StartUpMonitor.RestartPollingIntervalMinutes))
            {
                // A startup value is clamped to 1..295: 20 stays 20, 500 becomes 295, 0 or
                // negative becomes 1.
                this.sessionMinutes = Math.Max(Math.Min(Convert.ToInt32(instance.Get(StartUpMonitor.RestartPollingIntervalMinutes)), this.sessionMinutes), 1);
            }
            // DispatcherTimer binds to the current thread's dispatcher, so this must run on the UI
            // thread for ticks to reach the handlers.
            this.minuteTimer = new DispatcherTimer();
            this.minuteTimer.Interval = new System.TimeSpan(0, 1, 0);
            this.minuteTimer.Tick += new EventHandler(this.OnMinuteElapsed);
            this.minuteTimer.Start();
            this.firstWarningMinutes = this.sessionMinutes - 30;
            // Example: a 20-minute session gives -10, so no first warning; the last warning at 15
            // minutes still shows because firstWarningMinutes is not positive.
            if (this.firstWarningMinutes > 0)
            {
                this.firstWarningTimer = new DispatcherTimer();
                this.firstWarningTimer.Interval = new System.TimeSpan(0, this.firstWarningMinutes, 0);
                this.firstWarningTimer.Tick += new EventHandler(this.OnFirstWarning);
                this.firstWarningTimer.Start();
            }
            this.lastWarningMinutes = this.sessionMinutes - 5;
            if (this.lastWarningMinutes > 0)
            {
                this.lastWarningTimer = new DispatcherTimer();
                this.lastWarningTimer.Interval = new System.TimeSpan(0, this.lastWarningMinutes, 0);
                this.lastWarningTimer.Tick += new EventHandler(this.OnLastWarning);
                this.lastWarningTimer.Start();
            }
            // Started in every session; at sessionMinutes it closes the main window and shuts
            // down.
            this.expiredTimer = new DispatcherTimer();
            this.expiredTimer.Interval = new System.TimeSpan(0, this.sessionMinutes, 0);
            this.expiredTimer.Tick += new EventHandler(this.OnSessionExpired);
            this.expiredTimer.Start();
        }
    }
}
