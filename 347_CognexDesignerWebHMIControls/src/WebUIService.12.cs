/*
 * WebUIService is a project service that owns the web HMI pages and the static web files they
 * serve. When project content is applied, or a new project starts, it rebuilds its hidden resource
 * components from files under the assembly's Resources folder, naming each by its path after
 * "WWW\". This happens only when the file system reports a "WWW" entry. A new project also gets
 * the data-change script and one page. Published properties expose the current user and page state
 * as tags, and the static Pages property lists the page children of the service instance the
 * locator returns.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Resources;
    using Cognex.Designer.WebHMI.Controls.Scripts;
    using Cognex.Designer.WebServices.Remote;
    using Cognex.Diagnostics.Logging;
    using Cognex.ServiceLocator;
    
    
    [TypeName("WebHMI")]
    [ComponentZone("Web")]
    [Layer(ApplicationLayer.Service, -500000)]
    [AutoImport(ConflictResolution.UserWins)]
    public partial class WebUIService : ProjectComponentContainerService
    {

        /// <summary>
        /// Published so that users may create a tag for it; the private setter means only this
        /// class can change the value.
        /// </summary>
        [Published(TagCreationOption.AllowUser)]
        public String CurrentUsername { get; private set; }

        [Published(TagCreationOption.AllowUser)]
        public Int32 CurrentAccessLevel { get; private set; }

        [Published(TagCreationOption.AllowUser)]
        public String CurrentPageName { get; private set; }

        [Published(TagCreationOption.AllowUser)]
        public String CurrentPageTitle { get; private set; }

        [Published(TagCreationOption.AllowUser)]
        public Int32 CurrentPageHeight { get; private set; }

        [Published(TagCreationOption.AllowUser)]
        public Int32 CurrentPageWidth { get; private set; }

        [Published(TagCreationOption.AllowUser)]
        public Int32 CurrentPageBorderWidth { get; private set; }

        [Published(TagCreationOption.AllowUser)]
        public CjsColor CurrentPageBackgroundColor { get; private set; }

        [Published(TagCreationOption.AllowUser)]
        public CjsColor CurrentPageBorderColor { get; private set; }

        public Int32 CogSocketPort { get; private set; }

        /// <summary>
        /// Saved with the project, unlike the published current-state properties above.
        /// </summary>
        [Saved]
        public Boolean RequiresAuthentication { get; set; }

        /// <summary>
        /// Looks up the service through the locator on every call instead of using an instance, so
        /// it lists the pages of whichever WebUIService the locator returns.
        /// </summary>
        public static IEnumerable<WebPage> Pages => Locator.Current.GetInstance<WebUIService>(null).ChildComponents.OfType<WebPage>();

        [Saved]
        public String[] LocalTags
        {
            get {
                // Returns the names of local-category tags whose parent handle is this service.
                // The setter ignores its value, so a saved array is never read back on load.
                return Host.Tags.Tags.Where(t => t.Category == TagCategory.Local).Where(t => t.Handle.Parent == Handle).Select(t => t.Handle.Name).ToArray();
            }
            set {
            }
        }

        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            base.Apply(content, largeObjects);
            // Runs after the base content is applied, so any resource components restored from the
            // project are replaced by the files found on disk.
            LoadWebPages();
        }

        public WebPage CreateNewPage(String pathToFolder)
        {
            var newPage = componentFactory.CreateComponent<WebPage>(null, this);
            newPage.Width      = 1024;
            newPage.Height     = 768;
            // Only the first page, created while no WebPage child exists, is marked as the
            // default.
            if (!ChildComponents.OfType<WebPage>().Any())
                newPage.IsDefault = true;
            newPage.BackgroundColor = System.Windows.Media.Colors.DimGray;
            newPage.BorderColor     = System.Windows.Media.Colors.Black;
            newPage.BorderSize = 2;

            newPage.DisplayFolder = pathToFolder;
            AddChild(newPage);
            return newPage;
        }

        protected override String GetServiceName()
        {
            return "WebHMIService";
        }

        protected override void OnNewProjectStarted()
        {
            LoadWebPages();
            LoadWebHMIScripts();
            // Steps run in this order: resources, then script, then one page in the root folder,
            // which becomes the default if no page exists yet.
            CreateNewPage(null);
        }

        private void LoadWebPages()
        {
            // Without a "WWW" entry the reload is skipped, and existing resource components stay
            // as they are.
            if (!fileSystem.Exists("WWW"))
                return;

            var path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Source maps, .resx files and TypeScript sources are left out; the extension test is
            // case-insensitive.
            var resourceFiles = Directory.EnumerateFiles(path + @"\Resources", "*", SearchOption.AllDirectories).Where(file => !file.ToLower().EndsWith(".map") && !file.ToLower().EndsWith(".resx") && !file.ToLower().EndsWith(".ts")).ToList();

            // Reverse buffers the child list first, so removing children does not disturb the
            // enumeration. Only WebHMIResourceComponent children are removed.
            foreach (var resource in resourceContainer.ChildComponents.Reverse().OfType<WebHMIResourceComponent>())
            {
                resourceContainer.RemoveChild(resource.Name);
            }

            foreach (var resourceFile in resourceFiles)
            {
                // Takes the path after the first "WWW\" and uses it as the resource name. For
                // example, "...\Resources\WWW\js\app.js" becomes "js\app.js", then "js/app.js". A
                // file path without "WWW\" is skipped.
                var wwwIndex = resourceFile.IndexOf(@"WWW\");
                if (wwwIndex < 0)
                    continue;
                var name = resourceFile.Substring(wwwIndex + 4);
                var rc = new WebHMIResourceComponent();
                name = name.Replace(@"\", "/");
                rc.Name = name;
                rc.ResourceType = "";
                rc.LoadData(resourceFile);
                rc.IsHidden = true;

                // If two files map to the same name, the one processed later replaces the earlier
                // one.
                if (resourceContainer.ContainsChild(rc.Name))
                    resourceContainer.RemoveChild(rc.Name);
                resourceContainer.AddChild(rc);
            }
        }

        private void LoadWebHMIScripts()
        {
            // The script is added once. Nothing happens if the script container is null or already
            // holds the script.
            if (scriptContainer != null && !scriptContainer.ContainsChild(nameof(WebHMIDataChangeScripts)))
                scriptContainer.AddChild(new WebHMIDataChangeScripts());
        }

        private static readonly ILogger logger = LogManager.GetLogger(typeof(WebUIService));

    }
}
