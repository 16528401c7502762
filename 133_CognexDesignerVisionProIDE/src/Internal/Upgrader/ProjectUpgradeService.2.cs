using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// Service for discovery and running project upgraders
    /// </summary>
    [Shared]
    [Export(typeof(IProjectUpgradeService))]
    internal class ProjectUpgradeService : IProjectUpgradeService
    {
        /// <summary>
        /// abstraction to find the available upgraders
        /// </summary>
        private readonly IProjectUpgrader[] _upgraders;
        private readonly bool hasPostLoadUpgraders;
        private readonly bool hasPreLoadUpgraders;

        public bool HasPostLoadUpgraders { get { return hasPostLoadUpgraders; } }
        public bool HasPreLoadUpgraders { get { return hasPreLoadUpgraders; } }

        [ImportingConstructor]
        public ProjectUpgradeService([ImportMany]IProjectUpgrader[] upgraders)
        {
            _upgraders = upgraders;
            // The flags are computed once here, so upgraders are assumed not to change their
            // Requires properties after composition.
            hasPostLoadUpgraders = upgraders.Any(u => u.RequiresPostLoadUpgrade);
            hasPreLoadUpgraders = upgraders.Any(u => u.RequiresPreLoadUpgrade);
        }

        /// <summary>
        /// Run all the configured post-load upgraders
        /// </summary>
        public void RunPostLoadUpgraders()
        {
            // All matching upgraders are started before any is awaited, so they may run
            // concurrently and must not depend on each other's order.
            List<Task<ProjectUpgradeResult>> list = new List<Task<ProjectUpgradeResult>>();

            foreach (var upgrader in 
                _upgraders.Where(u => u.RequiresPostLoadUpgrade)) //Only run ones the upgrader is configured for
            {
                // Passes null as the argument to the upgrader.
                var task = upgrader.PostLoadUpgradeAsync(null);
                list.Add(task);
            }

            var tasks = list.ToArray();
            // Blocks the caller until every post-load upgrader finishes; if any task faults,
            // WaitAll throws an AggregateException after all have completed. With no matching
            // upgraders it returns at once.
            Task.WaitAll(tasks);
        }

        /// <summary>
        /// Run all the configured pre-load upgraders
        /// </summary>
        public void RunPreLoadUpgraders()
        {
            List<Task<ProjectUpgradeResult>> list = new List<Task<ProjectUpgradeResult>>();

            foreach (var upgrader in 
                _upgraders.Where(u => u.RequiresPreLoadUpgrade)) //Only run ones the upgrader is configured for
            {
                // Passes null as the argument to the upgrader.
                var task = upgrader.PreLoadUpgradeAsync(null);
                list.Add(task);
            }

            var tasks = list.ToArray();
            // Blocks until every pre-load upgrader finishes; a faulted task surfaces as an
            // AggregateException once all tasks are done.
            Task.WaitAll(tasks);
        }
    }
}
