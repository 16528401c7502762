/*
 * Hosts the web HMI pages of a project and keeps its hidden web resources and default scripts in
 * place. Applying project content or starting a new project reloads every resource file found
 * under the Resources folder beside the running assembly. A new project then gets the default
 * data-change scripts and one starting page. Pages are exposed statically by resolving the
 * registered service instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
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

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("WebHMI")]
    [ComponentZone("Web")]
    [Layer(ApplicationLayer.Framework, -500000d)]
    [AutoImport]
    public partial class WebUIService : ProjectComponentContainerService
    {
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
        public int CogSocketPort { get; private set; }

        /// <summary>
        /// Each read asks the locator for the current service, so it reflects that instance's child
        /// pages at that moment.
        /// </summary>
        public static IEnumerable<WebPage> Pages
        {
            get
            {
                var thisService = Locator.Current.GetInstance<WebUIService>();
                return thisService.ChildComponents.OfType<WebPage>();
            }
        }

        private static ILogger logger = LogManager.GetLogger(typeof(WebUIService));

        [Saved]
        public bool RequiresAuthentication { get; set; }

        /// <summary>
        /// The value is always computed from the host's literal tags whose parent is this service,
        /// so it lists their names.
        /// </summary>
        [Saved]
        public string[] LocalTags
        {
            get
            {
                return Host.Tags.Tags.Where(t => t.Category == TagCategory.Literal && t.Handle.Parent == Handle).Select(t => t.Handle.Name).ToArray();
            }
            // Assigned values are discarded, so loading a saved list does not change the result.
            set { }
        }

        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            // The base content is applied first, and resources are then rebuilt from disk.
            base.Apply(content, largeObjects);
            HandleResources();
        }

        public WebPage CreateNewPage(string pathToFolder)
        {
            WebPage newPage = componentFactory.CreateComponent<WebPage>(null, this);
            newPage.Width = 1024;
            newPage.Height = 768;
            // Only the first page added to the service is marked as default.
            if (!ChildComponents.OfType<WebPage>().Any())
            {
                newPage.IsDefault = true;
            }
            newPage.BackgroundColor = Colors.DimGray;
            newPage.BorderColor = Colors.Black;
            newPage.BorderSize = 2;
            newPage.DisplayFolder = pathToFolder;
            AddChild(newPage);
            return newPage;
        }

        protected override string GetServiceName()
        {
            return "Web UI Service";
        }

        /// <summary>
        /// Resources are loaded before the scripts and the first page are added.
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            HandleResources();

            AddDefaultScripts();

            CreateNewPage(null);
        }

        private void HandleResources()
        {
            // Does nothing unless the register holds this key.
            if (!register.Exists("RESOURCE_REGISTER_KEY")) { return; }

            // Every file in the Resources tree is taken except design resource json files,
            // thumbs.db and .gitignore, matched case-insensitively by ending.
            List<string> files = Directory.EnumerateFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources", "*", SearchOption.AllDirectories).Where(f => !f.ToLower().EndsWith("designresource.json") && !f.ToLower().EndsWith("thumbs.db") && !f.ToLower().EndsWith(".gitignore")).ToList();

            // Enumerable.Reverse buffers the children before yielding them, so removing each
            // existing web resource during the loop does not disturb the enumeration.
            foreach (WebHMIResourceComponent existing in Enumerable.Reverse(resourcesContainer.ChildComponents).OfType<WebHMIResourceComponent>())
            {
                resourcesContainer.RemoveChild(existing.Name);
            }

            foreach (string file in files)
            {
                ResourceComponent resource = new WebHMIResourceComponent();
                // The name is the text starting four characters past where the marker first
                // appears in the path.
                string name = file.Substring(file.IndexOf("RESOURCE_PATH_MARKER") + 4);
                name = name.Replace("OLD_SEPARATOR", "NEW_SEPARATOR");
                resource.Name = name;
                resource.ResourceType = "";
                resource.LoadData(file);
                resource.IsHidden = true;
                // If two files map to the same name, the later file replaces the earlier one.
                if (resourcesContainer.ContainsChild(resource.Name)) { resourcesContainer.RemoveChild(resource.Name); }
                resourcesContainer.AddChild(resource);
            }
        }

        private void AddDefaultScripts()
        {
            // Adds the scripts only once and skips the step entirely when there is no scripts
            // container.
            if (scriptsContainer != null && !scriptsContainer.ContainsChild("WebHMIDataChangeScripts")) { scriptsContainer.AddChild(new WebHMIDataChangeScripts()); }
        }
    }
}
