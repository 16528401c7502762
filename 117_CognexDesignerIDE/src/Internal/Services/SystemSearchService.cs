/*
 * Schedules background scans of the system's navigation paths and publishes the sorted results
 * through a static event. A DispatcherTimer with a 45-second interval is hooked up through the
 * DelayedCallTimer setter, and each tick requests a scan while the service is enabled. One scan is
 * also requested as soon as host loading completes. DelayedSearch sets a shared static flag before
 * handing ResolveSignatures to TaskManager, so any request made while a scan is pending or running
 * is dropped. The flag is cleared in a finally block, so a failed scan does not block later ones.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

using NLog;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;

using Cognex.Designer.IDE.Internal.Search;


namespace Cognex.Designer.IDE.Internal.Services
{
    /// <summary>
    /// Periodically scans the system for navigation paths and publishes them as search results.
    /// </summary>
    [Layer(ApplicationLayer.Application, -500000d)]
    public class SystemSearchService : ApplicationService
    {
        /// <summary>
        /// Static, so it is shared by every instance and raised with a null sender.
        /// </summary>
        public static event EventHandler<SearchEventArgs> NewSearchResultsAvailable;

        public class SearchEventArgs : EventArgs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public SearchEventArgs(NavigationPath[] searchResults)
            {
                SearchResults = searchResults;
            }

            public NavigationPath[] SearchResults { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        }

        /// <summary>
        /// Assign through DelayedCallTimer rather than this field, so the Tick handler is attached
        /// and detached.
        /// </summary>
        private DispatcherTimer delayedCallTimer;

        private static readonly Logger Logger = SystemLog.GetCurrentClassLogger();

        /// <summary>
        /// Shared by all instances; it stays true from the moment a scan is queued until that scan
        /// finishes.
        /// </summary>
        private static bool resolvingSignatures;

        /// <summary>
        /// Created on first use and then reused by each later task start.
        /// </summary>
        private static Action resolveSignaturesDelegate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SystemSearchService()
        {
            DelayedCallTimer = new DispatcherTimer();
            // Ticks begin only after OnStart, so the first timed scan comes 45 seconds after the
            // service starts.
            DelayedCallTimer.Interval = TimeSpan.FromSeconds(45);
            // Gives one scan right after loading, without waiting for the first tick.
            Host.LoadingComplete += OnLoadingComplete;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsDevelopmentModeEnabled()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetServiceName()
        {
            return "System Search Service";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStart()
        {
            delayedCallTimer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStop()
        {
            delayedCallTimer.Stop();
        }

        private DispatcherTimer DelayedCallTimer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.delayedCallTimer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the same instance does nothing, which avoids a double subscription. A
                // replaced timer is unhooked first, so it can no longer call OnDelayedSearch.
                if (this.delayedCallTimer != value)
                {
                    if (this.delayedCallTimer != null)
                        this.delayedCallTimer.Tick -= new EventHandler(OnDelayedSearch);
                    this.delayedCallTimer = value;
                    if (this.delayedCallTimer != null)
                        this.delayedCallTimer.Tick += new EventHandler(OnDelayedSearch);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoadingComplete(object sender, EventArgs e)
        {
            DelayedSearch();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDelayedSearch(object sender, EventArgs e)
        {
            // The timer keeps ticking while the service is disabled; those ticks are ignored here.
            if (!Enabled)
            {
                return;
            }

            DelayedSearch();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelayedSearch()
        {
            if (resolvingSignatures)
            {
                return;
            }

            if (resolveSignaturesDelegate == null)
            {
                resolveSignaturesDelegate = ResolveSignatures;
            }

            // Set before the task starts, so a request arriving before the task runs is also
            // dropped.
            resolvingSignatures = true;
            TaskManager.StartNew(resolveSignaturesDelegate, "Resolving search signatures");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ResolveSignatures()
        {
            resolvingSignatures = true;
            try
            {
                Logger.Trace($"Starting search scan");

                // This will scan the current system model.  
                var navPaths = Navigator.GetNavigationPaths();

                // Sort by the path
                var calls = navPaths.OrderBy(a => a).ToArray();

                // The sorted array is still built when no one is subscribed; it is just not
                // published.
                if (NewSearchResultsAvailable != null)
                {
                    NewSearchResultsAvailable(null, new SearchEventArgs(calls));
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed scan raises no event and the next tick tries
                // again.
                Logger.DebugException(@"Error while scanning for search info.", ex);
            }
            finally
            {
                // Always cleared, including after an exception; otherwise every later request
                // would be skipped.
                resolvingSignatures = false;
            }
        }
    }
}
