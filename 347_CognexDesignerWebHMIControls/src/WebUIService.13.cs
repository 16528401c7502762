/*
 * Keeps the web HMI's pages and hidden CSS resource components as children of one service
 * container. Starting a new project reloads the bundled CSS (only when a registry setting exists),
 * adds the data-change scripts under the HMI service once, and creates a first page. Apply does
 * the same CSS reload after the base class has applied saved content. CreateNewPage gives each
 * page fixed size and colour defaults, and Pages reads the pages of the service instance
 * registered in the locator.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Resources;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Designer.WebServices.Remote;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

#endregion

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("WebHMI")]
    [Layer(ApplicationLayer.FrameworkInternal, -500000d)]
    [AutoImport(ConflictResolution.Overwrite)]
    [ComponentZone("Web")]
    public class WebUIService : ProjectComponentContainerService
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(WebUIService));

        #region Public Properties

        [Published(TagCreationOption.Default)]
        public string CurrentUsername { get; private set; }

        [Published(TagCreationOption.Default)]
        public int CurrentAccessLevel { get; private set; }

        [Published(TagCreationOption.Default)]
        public string CurrentPageName { get; private set; }

        [Published(TagCreationOption.Default)]
        public string CurrentPageTitle { get; private set; }

        [Published(TagCreationOption.Default)]
        public int CurrentPageHeight { get; private set; }

        [Published(TagCreationOption.Default)]
        public int CurrentPageWidth { get; private set; }

        [Published(TagCreationOption.Default)]
        public int CurrentPageBorderWidth { get; private set; }

        [Published(TagCreationOption.Default)]
        public CjsColor CurrentPageBackgroundColor { get; private set; }

        [Published(TagCreationOption.Default)]
        public CjsColor CurrentPageBorderColor { get; private set; }

        public int CogSocketPort { get; private set; }
        

        #endregion

        #region Public Methods and Operators

        public override void Apply(ProjectContent content, Cognex.Designer.Core.Project.ILargeObjectTable largeObjects)
        {
            base.Apply(content, largeObjects);

            // This runs after base.Apply, so resource children that came in with the loaded
            // content are dropped and rebuilt from the CSS files on disk.
            this.AddNewResources();
        }

        public WebPage CreateNewPage(String pathToFolder)
        {
            var page = Locator.Current.GetInstance<IAppComponentFactory>()
                                .CreateComponent<WebPage>(null, this);
            page.Width = 1024;
            page.Height = 768;
            page.BorderSize = 2;
            page.BackgroundColor = Colors.DimGray;
            page.BorderColor = Colors.Black;
            page.DisplayFolder = pathToFolder;
                        
            // This check runs before AddChild, so the new page is not counted. Only a page added
            // to a container that holds no WebPage yet becomes the default.
            if (!this.ChildComponents.OfType<WebPage>().Any())
            {                                
                page.IsDefault = true;                                
            }

            this.AddChild(page);

            return page;
        }

        public static IEnumerable<WebPage> Pages
        {
            get
            {
                // This is static, so it resolves the service through the locator on every read
                // rather than using a particular instance. The OfType sequence is evaluated lazily
                // by the caller.
                return Locator.Current.GetInstance<WebUIService>().ChildComponents.OfType<WebPage>();
            }
        }
       
        #endregion

        #region Protected Methods

        protected override String GetServiceName()
        {
            return HMIService.c_Web;
        }

        #endregion

        #region Methods

        protected override void OnNewProjectStarted()
        {
            this.AddNewResources();

            this.AddDataChangeScripts();

            // A null folder leaves the page with no display folder. Because no page exists yet in
            // a new project, this page becomes the default.
            this.CreateNewPage(null);
        }

        private void AddDataChangeScripts()
        {
            if (HMIService.Current == null)
            {
                return;
            }

            // The script component is added only when the HMI service has no child named WebUI, so
            // repeated calls do not stack copies.
            if (!HMIService.Current.ContainsChild("WebUI"))
            {                    
                HMIService.Current.AddChild(new WebHMIDataChangeScripts());
            }
        }
        #endregion

        [SavedAttribute]
        public Boolean RequiresAuthentication { get; set; }

        [SavedAttribute]
        public string[] LocalTags
        {
            get
            {
                // The list is built from Internal tags whose handle parent is this service. It is
                // computed fresh on every read.
                return
                    Host.Tags.Tags.Where(t => t.Category == TagCategory.Internal && t.Handle.Parent == this.Handle).Select(
                        t => t.Handle.Name).ToArray();
            }
            // Assigned values are discarded, so the saved array has no effect when it is read
            // back.
            set
            {
                
            }
        }

        private void AddNewResources()
        {
            // Without this registry setting, both Apply and a new project leave the resource
            // children untouched.
            if (!Registry.Exists(@"Settings\bundleStaticResources"))
            {
                return;
            }

            // All CSS files under the Resources folder beside this assembly are collected,
            // including subfolders. The three bootstrap files are excluded by a case-insensitive
            // suffix match.
            var css =
                Directory.EnumerateFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources",
                    "*.css",
                    SearchOption.AllDirectories).Where(file => !(file + "").ToLower().EndsWith("bootstrap.css") && !(file + "").ToLower().EndsWith("bootstrap.min.css") && !file.ToLower().EndsWith("bootstrap3-wysiwyg.min.css")).ToList();

            // LINQ Reverse buffers the children before yielding them, so RemoveChild can change
            // the collection during this loop.
            foreach (WebHMIResourceComponent r in this.ChildComponents.Reverse().OfType<WebHMIResourceComponent>())
            {
                this.RemoveChild(r.Name);
            }

            foreach (var fileName in css)
            {
                var r = new WebHMIResourceComponent();
                // The resource name keeps the path after "Resources\": for
                // "...\Resources\css\site.css" it is "css\site.css", then slashes are turned
                // forward.
                var data = fileName.Substring(fileName.IndexOf("Resources\\") + ("Resources\\".Length));
               
                data = data.Replace("\\", "/");

                r.Name = data;
                r.ResourceType = "";
                r.LoadData(fileName);
                // Hidden resources stay out of the visible component tree but are still saved as
                // children.
                r.IsHidden = true;
                // Any child with the same relative name is replaced, so the last file mapped to a
                // name is the one kept.
                if (this.ContainsChild(r.Name))
                {
                    this.RemoveChild(r.Name);
                }
                this.AddChild(r);
            }
        }
    }
}
