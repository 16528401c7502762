/*
 * Runs a two-stage, one-second countdown toward ending a process. StartClose raises CloseStarted
 * and starts a timer that counts down the close timeout, raising ClosingTick with the seconds
 * left. At zero it hands off to a second timer that counts down the force-close timeout, raising
 * ForceCloseTick, and then kills the process if it is still running. Timer ticks run on
 * thread-pool threads, so every tick event and the kill happen off the caller's thread.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using WinTimer = System.Timers.Timer;

namespace Cognex.Designer.Launcher.Controls.Helpers
{
    public class ProcessHandler
    {
        public event EventHandler CloseStarted;
        public event EventHandler<ClosingEventArgs> ClosingTick;
        public event EventHandler ForceCloseStarted;
        public event EventHandler<ClosingEventArgs> ForceCloseTick;
        public event EventHandler ForceClosing;
        /// <summary>
        /// Forwards to Process.Exited, which fires only because the constructor sets
        /// EnableRaisingEvents.
        /// </summary>
        public event EventHandler ProcessExited
        {
            add { Process.Exited += value; }
            remove { Process.Exited -= value; }
        }

        private readonly WinTimer m_closingTimer;
        private int m_closingSeconds;
        private readonly WinTimer m_forceClosingTimer;
        private int m_forceClosingSeconds;

        public ProcessHandler(Process process, int closeTimeout, int forceCloseTimeout)
        {
            Process = process;
            m_closingTimer = new WinTimer(1000);
            m_closingTimer.Elapsed += OnClosingTick;
            Process.EnableRaisingEvents = true;
            m_closingSeconds = closeTimeout;
            m_forceClosingSeconds = forceCloseTimeout;
            m_forceClosingTimer = new WinTimer(1000);
            m_forceClosingTimer.Elapsed += OnForceClosingTick;
        }

        public Process Process { get; private set; }

        /// <summary>
        /// Stops the force timer first so no later tick calls back in; ForceClosing is raised only
        /// when a running process is about to be killed.
        /// </summary>
        public void TryKillProcess()
        {
            m_forceClosingTimer.Stop();

            if (Process != null && !Process.HasExited)
            {
                OnForceClosing();
                Process.Kill();
            }
        }

        public void StartClose()
        {
            OnCloseStarted();
            m_closingTimer.Start();
        }

        protected virtual void OnForceClosing()
        {
            EventHandler handler = ForceClosing;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected virtual void OnCloseStarted()
        {
            EventHandler handler = CloseStarted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        protected virtual void OnForceCloseStarted()
        {
            EventHandler handler = ForceCloseStarted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected virtual void OnCloseingTick(ClosingEventArgs e)
        {
            EventHandler<ClosingEventArgs> handler = ClosingTick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnForceCloseTick(ClosingEventArgs e)
        {
            EventHandler<ClosingEventArgs> handler = ForceCloseTick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The counter is decremented before raising, so with closeTimeout 3 handlers see 2, 1, 0
        /// and the force stage begins on the third second; a timeout of 0 or less switches on the
        /// first tick.
        /// </summary>
        private void OnClosingTick(Object sender, ElapsedEventArgs args)
        {
            OnCloseingTick(new ClosingEventArgs(--m_closingSeconds));
            if (m_closingSeconds <= 0)
            {
                m_closingTimer.Stop();
                // The force timer starts before ForceCloseStarted is raised, so its first tick
                // comes one second after this handoff.
                m_forceClosingTimer.Start();
                OnForceCloseStarted();
            }
        }

        /// <summary>
        /// The countdown works the same way, and reaching zero or below calls TryKillProcess, which
        /// also stops this timer.
        /// </summary>
        private void OnForceClosingTick(Object sender, ElapsedEventArgs args)
        {
            OnForceCloseTick(new ClosingEventArgs(--m_forceClosingSeconds));
            if (m_forceClosingSeconds <= 0)
            {
                TryKillProcess();
            }
        }
    }
}
