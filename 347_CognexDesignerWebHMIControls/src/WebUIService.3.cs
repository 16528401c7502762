/*
 * Manages the web HMI side of a project: it exposes published session and page values, keeps saved
 * settings in a WebUiServiceSettings object, creates web pages with default layout, and rebuilds
 * resource components from files stored beside the assembly. A new project assigns Settings first,
 * then attaches resources, adds the data-change scripts component to the host and creates one
 * page, which becomes the default. Loading a project runs the base apply before the same resource
 * refresh.
 */
using Cognex.Designer.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Designer.WebServices.Remote;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.Controls
{
    [ComponentZone("Web")]
    [TypeName("WebHMI")]
    [AutoImport(ConflictResolution.ReplaceComponent)]
    [Layer(ApplicationLayer.ComponentServices, -500000d)]
    public partial class WebUIService : ProjectComponentContainerService, IProjectSettingHost
    {
        #region Published properties
        [Published]
        public string CurrentUsername { get; private set; }

        [Published]
        public int CurrentAccessLevel { get; private set; }

        [Published]
        public string CurrentPageName { get; private set; }

        [Published]
        public string CurrentPageTitle { get; private set; }

        [Published]
        public int CurrentPageHeight { get; private set; }

        [Published]
        public int CurrentPageWidth { get; private set; }

        [Published]
        public int CurrentPageBorderWidth { get; private set; }

        [Published]
        public CjsColor CurrentPageBackgroundColor { get; private set; }

        [Published]
        public CjsColor CurrentPageBorderColor { get; private set; }

        public int CogSocketPort
        {
            get; private set;
        }
        #endregion

        #region Properties
        private static ILogger _logger = LogManager.GetLogger(typeof(WebUIService));

        /// <summary>
        /// Resolves the registered WebUIService through the locator on each read, so it lists the
        /// WebPage children of that instance rather than of the object it is read from.
        /// </summary>
        public static IEnumerable<WebPage> Pages => Locator.Current.GetInstance<WebUIService>().ChildComponents.OfType<WebPage>();

        [Saved]
        public WebUiServiceSettings Settings { get; set; }

        /// <summary>
        /// This and UITimeout read and write Settings directly, so Settings must be assigned before
        /// either is used.
        /// </summary>
        [Saved]
        public bool RequiresAuthentication { get => Settings.RequiresAuthentication; set => Settings.RequiresAuthentication = value; }

        public int UITimeout { get => Settings.UITimeout; set => Settings.UITimeout = value; }

        [Saved]
        public string[] LocalTags
        {
            // Yields the names of Normal-category tags whose handle parent is this service; the
            // setter discards values, so the list is always recomputed from the host's tags.
            get => Host.Tags.Tags.Where(t => t.Category == TagCategory.Normal && ((IApplicationComponent)t).Handle.Parent == Handle).Select(t => ((IApplicationComponent)t).Handle.Name).ToArray();
            set
            {
            }
        }

        #endregion

        #region Methods
        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            base.Apply(content, largeObjects);
            // Runs after the base apply so that resource components loaded with the content are
            // replaced by the files on disk.
            AttachResources();
        }

        public WebPage CreateNewPage(string pathToFolder)
        {
            var page = _componentFactory.CreateComponent<WebPage>(null, this);

            page.Width = 1024;
            page.Height = 768;

            // The check runs before AddChild, so the new page is not counted and only the first
            // page in an empty service becomes default.
            if (!this.ChildComponents.OfType<WebPage>().Any())
            {
                page.IsDefault = true;
            }

            page.BackgroundColor = (CjsColor)Colors.DimGray;
            page.BorderColor = (CjsColor)Colors.Black;

            page.BorderSize = 2;

            page.DisplayFolder = pathToFolder;

            base.AddChild(page);

            return page;
        }

        /// <summary>
        /// Returns the service name which should be used to find the component
        /// in the parent service.
        /// </summary>
        /// <returns>The service name.</returns>
        protected override string GetServiceName()
        {
            return "WebUIService";
        }

        protected override void OnNewProjectStarted()
        {
            // Assigned before anything else because the settings-backed properties dereference it.
            Settings = new WebUiServiceSettings();

            AttachResources();
            AddWebHMISystemTags();

            CreateNewPage(null);
        }

        private void AddWebHMISystemTags()
        {
            if (_host != null)
            {
                // The name check keeps repeated new projects from adding a second scripts
                // component.
                if (!_host.ContainsChild("WebHMIDataChangeScripts"))
                {
                    _host.AddChild(new WebHMIDataChangeScripts());
                }
            }
        }

        /// <summary>
        /// Replaces the web resources with the resource files found beside the assembly.
        /// </summary>
        private void AttachResources()
        {
            // The refresh runs only when the register holds this entry; otherwise existing
            // resources are left untouched.
            if (!_register.Exists("WebHMIResourcesImported"))
            {
                return;
            }

            var resourcesPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\Resources";
            // Searches all subdirectories and drops .js, .css and .html files, comparing
            // extensions in lower case.
            var resourceFiles = Directory.EnumerateFiles(resourcesPath, "*.*", SearchOption.AllDirectories).Where(file => !file.ToLower().EndsWith(".js") && !file.ToLower().EndsWith(".css") && !file.ToLower().EndsWith(".html")).ToList();

            // Enumerable.Reverse buffers the children first, so removing them inside the loop does
            // not disturb the enumeration.
            foreach (var resourceComponent in _resources.ChildComponents.Reverse().OfType<WebHMIResourceComponent>())
            {
                _resources.RemoveChild(resourceComponent.Name);
            }

            foreach (var file in resourceFiles)
            {
                ResourceComponent component = new WebHMIResourceComponent();
                // Name is the part of the path after the first "Cognex.Designer.WebHMI.Controls";
                // if that text is absent, the path below the Resources folder is used.
                var markerIndex = file.IndexOf(@"Cognex.Designer.WebHMI.Controls");
                // For a path ending in Resources\Images\logo.png that lacks the marker, this
                // yields Images\logo.png, which becomes Images.logo.png below; with the marker
                // present, everything after it, without leading backslashes, is kept.
                var cleanName = markerIndex >= 0 ? file.Substring(markerIndex + @"Cognex.Designer.WebHMI.Controls".Length).TrimStart('\\') : file.Substring(resourcesPath.Length + 1);

                component.Name = cleanName.Replace(@"\", ".");
                component.ResourceType = "";

                component.LoadData(file);
                // Marked hidden after loading so the imported files stay out of the visible
                // resource list.
                component.IsHidden = true;

                // Two files that map to the same dotted name collide here, and the file enumerated
                // later replaces the earlier one.
                if (_resources.ContainsChild(component.Name))
                {
                    _resources.RemoveChild(component.Name);
                }

                _resources.AddChild(component);
            }
        }
        #endregion

        #region Implementation of IProjectSettingHost
        public IProjectSetting GetSetting()
        {
            // Returns the live Settings instance, which is null until a new project or a load
            // assigns it.
            return Settings;
        }
        #endregion
    }
}
