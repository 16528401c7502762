using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.Templates.IDE.Internal
{
    [Layer(ApplicationLayer.UserInterface)]
    public class TemplateService : ApplicationService
    {
        public const string Key = "Templates.IDE.Internal.TemplateService";
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(TemplateService));
        private readonly TemplateSettings settings;

        /// <summary>
        /// Initializes a new instance of <see cref="TemplateService"/>
        /// </summary>
        public TemplateService()
        {
            this.Libraries = new ObservableCollection<TemplateLibrary>();
            // Registers the settings assembly before the settings are fetched on the next line;
            // keep this order.
            SystemTypeResolver.Add(typeof(TemplateSettings).Assembly);
            this.settings = Editor.EnvironmentSettings.GetSetting<TemplateSettings>(TemplateSettings.Key);
        }


        /// <summary>
        /// Raised with a null sender because the event is static.
        /// </summary>
        public static event EventHandler<EventArgs> InstanceStarted;

        internal ObservableCollection<TemplateLibrary> Libraries { get; private set; }


        /// <summary>
        /// Gets the instance of the TemplateService from the service host.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="TemplateService"/> or null if the TemplateService is not registered
        /// with the service host.
        /// </returns>
        public static TemplateService GetInstance()
        {
            // Returns null rather than throwing when the service is not registered.
            var exists = Host.Register.Exists(TemplateService.Key);
            return exists ? (TemplateService)Host.Register.GetComponent(TemplateService.Key) : null;
        }

        /// <summary>
        /// Gets a template by its fully qualified name
        /// </summary>
        /// <param name="fullName">Fully qualified name of the template. This consists of
        /// the library name and the template path Ex: [TemplateLibraryName]\[FolderLocation]\[TemplateName]</param>
        /// <returns>A converted template or null if the template wasn't found</returns>
        public Template GetTemplate(string fullName)
        {
            // Libraries are searched in collection order and the first match wins. The default
            // folder comes first in the settings, so it is checked before the extra folders.
            foreach (var library in Libraries)
            {
                // A foreach variable cannot be passed by ref, so FindTemplate gets a local copy
                // and the loop variable stays unchanged.
                TemplateFolder folder = library;
                var result = TemplateFolder.FindTemplate(fullName, ref folder);
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Gets the name of the service
        /// </summary>
        protected override string GetServiceName()
        {
            return TemplateService.Key;
        }

        /// <summary>
        /// Initializes the TemplateService
        /// </summary>
        protected override void OnStart()
        {
            // Subscribes before the first load, so later settings changes keep the library list in
            // sync.
            this.settings.LibraryLocationsChanged += UpdateLibraryLocations;
            this.UpdateLibraryLocations();

            //notify listeners that we are initialized
            OnInstanceStarted();
        }

        /// <summary>
        /// Stops the TemplateService and disposes of its services
        /// </summary>
        protected override void OnStop()
        {
            // unhook events
            this.settings.LibraryLocationsChanged -= this.UpdateLibraryLocations;

            // stop monitoring the library folders
            foreach (var library in Libraries)
                library.StopMonitorFolder();
        }

        /// <summary>
        /// Template Services should always be started in all modes
        /// </summary>
        protected override bool IsDevelopmentModeEnabled()
        {
            return true;
        }


        // Raise the InstanceStarted event
        private static void OnInstanceStarted()
        {
            // Copies the handler so a subscriber leaving between the check and the call cannot
            // cause a null call.
            var handler = InstanceStarted;
            if (handler != null)
                handler(null, EventArgs.Empty);
        }


        private void UpdateLibraryLocations()
        {
            try
            {
                // get a copy of the current library folder paths so 
                // we can add any new libraries and remove any 
                // libraries that are no longer present
                var oldLibraryFolderPaths = new List<string>(Libraries.Select(l => l.FullFolderPath));

                // add the libraries from the new settings and remove the ones that are
                // in both the old settings and the new settings
                foreach (var location in this.settings.LibraryLocations)
                {
                    // A matched path is taken out of the old list, so the paths left over after
                    // this loop are the libraries to drop. Case-insensitive matching keeps an
                    // existing library when only the case of its path differs.
                    if (oldLibraryFolderPaths.Contains(location, StringComparer.OrdinalIgnoreCase))
                        oldLibraryFolderPaths.RemoveAt(oldLibraryFolderPaths.FindIndex(p => string.Equals(p, location, StringComparison.OrdinalIgnoreCase)));
                    else if (Directory.Exists(location))
                        Libraries.Add(new TemplateLibrary(location));
                }

                // remove the libraries that are in the old settings but not the new
                foreach (var toRemove in oldLibraryFolderPaths)
                {
                    // get the library with with the matching path
                    var library = Libraries.FirstOrDefault(l => l.FullFolderPath.Equals(toRemove, StringComparison.OrdinalIgnoreCase));
                    if (library == null)
                        continue;

                    // stop monitoring the library folder
                    library.StopMonitorFolder();

                    // remove the library from the collection
                    Libraries.Remove(library);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so the settings change itself still goes
                // through. The library list may then be only partly updated.
                Logger.WarnException("Error updating Template Libraries", ex);
            }
        }

    }
}
