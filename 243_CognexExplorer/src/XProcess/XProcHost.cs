using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Explorer.Common;
using Cognex.Explorer.XProc;
using NLog;

namespace Cognex.Explorer.XProcess
{
    /// <summary>
    /// Keeps the worker processes that the factory creates: stops one or all of them, and, with AutoRestart, starts a
    /// worker again when it exits without being stopped.
    /// </summary>
    internal class XProcHost
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly IXProcFactory factory;
        private readonly object sync = new object();
        private readonly List<IXProcService> processes = new List<IXProcService>();
        private readonly HashSet<IXProcService> stopping = new HashSet<IXProcService>();

        public XProcHost(IXProcFactory factory)
        {
            this.factory = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        /// <summary>Whether a worker that exits on its own is started again.</summary>
        public bool AutoRestart { get; set; }

        public IXProcService Create(string entryPoint, string action, IDiscoveredTarget[] targets, bool is32Bit, Dictionary<string, object> arguments)
        {
            IXProcService process = factory.Create(entryPoint, action, targets, is32Bit, arguments);
            lock (sync)
            {
                processes.Add(process);
            }
            process.Exited += OnExited;
            return process;
        }

        /// <summary>Stops the worker (if it runs) and forgets it.</summary>
        public void Stop(IXProcService process, int timeout = 5000)
        {
            lock (sync)
            {
                if (!processes.Remove(process))
                {
                    return;
                }
                stopping.Add(process);
            }
            process.Exited -= OnExited;
            try
            {
                process.Stop(timeout);
            }
            finally
            {
                lock (sync)
                {
                    stopping.Remove(process);
                }
            }
        }

        /// <summary>Stops every worker, each given the timeout.</summary>
        public void StopAll(int timeout)
        {
            IXProcService[] all;
            lock (sync)
            {
                all = processes.ToArray();
            }
            foreach (IXProcService process in all)
            {
                try
                {
                    Stop(process, timeout);
                }
                catch (Exception e)
                {
                    logger.Info(e, "StopAll");
                }
            }
        }

        private void OnExited(object sender, EventArgs e)
        {
            var process = (IXProcService)sender;
            lock (sync)
            {
                if (!AutoRestart || stopping.Contains(process) || !processes.Contains(process))
                {
                    return;
                }
            }
            try
            {
                logger.Info("Restarting a worker process that exited");
                process.Start();
            }
            catch (Exception ex)
            {
                logger.Info(ex, "Restart");
            }
        }
    }
}
