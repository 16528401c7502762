/*
 * Polls the host on each timer tick and raises HostConnectionLost when reading its IsAlive
 * property throws. The timer starts inside the constructor, so ticks can arrive before any handler
 * subscribes. A failure stops the timer, so no further checks run after the event is raised.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Dependency;
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Explorer.ProcHost
{
    internal sealed class ProcessMonitor
    {
        public event EventHandler<EventArgs> HostConnectionLost;

        private readonly ITimer m_timer;
        private readonly IHostInfoService m_host;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessMonitor(ITimer timer, IHostInfoService host)
        {
            m_timer = timer;
            m_host = host;
            m_timer.Tick += HandleTimerTick;
            m_timer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleTimerTick(object sender, EventArgs e)
        {
            try
            {
                // The value is discarded: only an exception counts as a lost connection, so a
                // false result is ignored.
                _ = m_host.IsAlive;
            }
            catch (Exception)
            {
                Console.WriteLine(GetString(218));
                m_timer.Stop();
                OnHostConnectionLost();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHostConnectionLost()
        {
            // Copying the delegate to a local keeps a handler that unsubscribes between the null
            // check and the call from causing a NullReferenceException.
            var handler = HostConnectionLost;

            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetString(int index)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(index);
        }
    }
}
