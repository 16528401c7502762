namespace Cognex.Designer.Templates.IDE.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE.Internal.Templating;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Represents a template service instance that provides access of templates to clients (currently ObjectExplorer and Templatebrowser).
    /// </summary>
    [Layer(ApplicationLayer.IDE)]
    public class TemplateService : ApplicationService
    {
        #region Constants

        /// <summary>
        /// Service unique key.
        /// </summary>
        public const string Key = "Templates.IDE.Internal.TemplateService";

        #endregion

        #region Static fields

        /// <summary>
        /// Trace Logger.
        /// </summary>
        private static readonly ILogger Tracer = LogManager.GetLogger(typeof(TemplateService));

        #endregion

        #region private fields

        /// <summary>
        /// Template Settings information to indicate the template libraries which will be displayed in the template browser.
        /// </summary>
        private readonly TemplateSettings settings;

        /// <summary>
        /// The handler of the <see cref="InstanceStarted"/>
        /// </summary>
        private static EventHandler<EventArgs> instanceStarted;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [instance started].
        /// </summary>
        public static event EventHandler<EventArgs> InstanceStarted
        {
            // Subscribing swaps in a combined delegate with a compare-and-swap loop, so concurrent
            // subscribers never lose each other's handlers; the loop retries whenever another
            // thread changed the field between the read and the exchange.
            add
            {
                var handler = instanceStarted;
                EventHandler<EventArgs> comparand;
                do
                {
                    comparand = handler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref instanceStarted, newHandler, comparand);
                }
                while (handler != comparand);
            }
            // Unsubscribing uses the same compare-and-swap retry as add; removing a handler that
            // was never added leaves the list unchanged.
            remove
            {
                var handler = instanceStarted;
                EventHandler<EventArgs> comparand;
                do
                {
                    comparand = handler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref instanceStarted, newHandler, comparand);
                }
                while (handler != comparand);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the template libraries.
        /// </summary>
        /// <value>The libraries.</value>
        internal ObservableCollection<TemplateLibrary> Libraries { get; private set; }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>TemplateService instance.</returns>
        public static TemplateService GetInstance()
        {
            // Returns null rather than throwing when no component is registered under Key, so
            // callers must check for null before use.
            return Host.Register.Exists(Key)
                ? (TemplateService)Host.Register.GetComponent(Key)
                : null;
        }

        #endregion

        #region Internal and Private Members

        /// <summary>
        /// Gets the template by its full name.
        /// </summary>
        /// <param name="fullName">The full name.</param>
        /// <returns>
        /// Requested template or null if not found.
        /// </returns>
        public Template GetTemplate(string fullName)
        {
            // Libraries are searched in collection order, so when two libraries hold the same full
            // name the earlier one wins; the default template folder is always first in the
            // settings list.
            var enumerator = Libraries.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TemplateFolder libraryFolder = enumerator.Current;
                    // FindTemplate takes the folder by ref, so the copy in libraryFolder may be
                    // reassigned; the collection entry itself is not replaced.
                    var template = TemplateFolder.FindTemplate(fullName, ref libraryFolder);
                    if (template != null)
                    {
                        return template;
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Called when the implementing service is started.
        /// </summary>
        protected override void OnStart()
        {
            // Subscribing before the first rebuild means a settings change made during or after
            // start still triggers a rebuild.
            this.settings.LibraryLocationsChanged += RebuildLibraries;

            RebuildLibraries();
            // Subscribers are told only after the libraries have been built, so they can call
            // GetTemplate right away.
            OnInstanceStarted();
        }

        /// <summary>
        /// Called when the implementing service is stopped.
        /// </summary>
        protected override void OnStop()
        {
            this.settings.LibraryLocationsChanged -= RebuildLibraries;
            foreach (var templateAssembly in this.Libraries)
            {
                // Each library's folder monitoring is stopped, but the entries stay in Libraries.
                templateAssembly.StopMonitorFolder();
            }
        }

        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <value>The name of the service.</value>
        protected override string GetServiceName()
        {
            return Key;
        }

        /// <summary>
        /// Gets a value indicating whether [development mode enabled].
        /// </summary>
        /// <returns><c>true</c> if [development mode enabled]; otherwise, <c>false</c>.</returns>
        protected override bool IsDevelopmentModeEnabled()
        {
            return true;
        }

        /// <summary>
        /// Called when [instance started].
        /// </summary>
        private static void OnInstanceStarted()
        {
            // The delegate is copied to a local first, so a concurrent unsubscribe cannot make it
            // null between the check and the call.
            var handler = instanceStarted;
            if (handler != null)
            {
                // The sender is null because the event is static and has no instance to pass.
                handler(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Loads the required templates.
        /// </summary>
        private void RebuildLibraries()
        {
            try
            {
                // Paths still left in this list after the next loop are ones no longer in the
                // settings and get removed.
                var previousLibraryLocations = new List<string>(Libraries.Select(l => l.FullFolderPath));

                foreach (var location in this.settings.LibraryLocations)
                {
                    // Paths are compared ignoring case; an existing library is kept and not
                    // rebuilt, so its monitoring keeps running.
                    if (previousLibraryLocations.Contains(location, StringComparer.OrdinalIgnoreCase))
                    {
                        // The entry is removed ignoring case, matching the lookup above, so the
                        // removal loop below keeps that library.
                        previousLibraryLocations.RemoveAt(previousLibraryLocations.FindIndex(p => string.Equals(p, location, StringComparison.OrdinalIgnoreCase)));
                        continue;
                    }

                    // Folders that do not exist are skipped without a warning; they are added on a
                    // later rebuild if they exist by then.
                    if (!Directory.Exists(location))
                    {
                        continue;
                    }

                    Libraries.Add(new TemplateLibrary(location));
                }

                foreach (var location in previousLibraryLocations)
                {
                    // Only the first matching library is removed for each path.
                    var locationToRemove = Libraries.FirstOrDefault(l => l.FullFolderPath.Equals(location, StringComparison.OrdinalIgnoreCase));

                    if (locationToRemove == null)
                    {
                        continue;
                    }

                    // Monitoring is stopped before removal so the removed library no longer
                    // watches its folder.
                    locationToRemove.StopMonitorFolder();
                    Libraries.Remove(locationToRemove);
                }
            }
            catch (Exception ex)
            {
                // Do not throw exceptions. Just log a warning
                Tracer.WarnException("Error rebuilding templates cache", ex);
            }
        }

        #endregion
    }
}
