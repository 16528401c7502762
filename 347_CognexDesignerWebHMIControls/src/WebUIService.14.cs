using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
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
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Project level service that sets up the WebHMI components.  Meant to bring together WebHMI Components that were used in Webservices.
    /// </summary>
    [ComponentZone( "Web")]
    [TypeName( "WebHMI")]
    [Layer( ApplicationLayer.Service, -500000d)]
    [AutoImport(ConflictResolution.Overwrite)]
    public partial class WebUIService : ProjectComponentContainerService
    {
        #region Static

        static WebUIService()
        {
            Logger = LogManager.GetLogger( typeof( WebUIService));
        }
             
        #endregion

        #region Saved Properties
        /// <summary>
        /// Does the webUIService require authentication (username and password) before getting webUIClients?
        /// </summary>
        [Saved()]
        public bool RequiresAuthentication {get;set;}
        
        /// <summary>
        /// All local tags that belong to the WebUIService will be available to WebHMI
        /// </summary>
        [Saved()]
        public string[] LocalTags 
        { 
            get
            {
                // Derived on each read from the host's local tags whose parent handle is this
                // service, so the saved list always matches the tag table.
                return Host.Tags
                    .Tags
                    .Where( t => t.Category == TagCategory.Local && t.Handle.Parent == ((ApplicationComponent)this).Handle)
                    .Select( t => t.Handle.Name)
                    .ToArray();
            }
            
            // Setting has no effect; the local tags are kept out of this class's responsibility,
            // and the list is rebuilt by the getter.
            set
            {
                /// Get and Set methods must be in the same class (strange, but true).  We have to keep the local tags
                /// out of the class's responsibility, so no-op this.
            }
        }
        #endregion    
        
        #region Tags
        [Published( TagCreationOption.PropertyTag)]
        public string CurrentUsername {get;private set;}
        
        [Published( TagCreationOption.PropertyTag)]
        public int CurrentAccessLevel {get;private set;}
        
        [Published( TagCreationOption.PropertyTag)]
        public string CurrentPageName { get; private set; }
    
        [Published( TagCreationOption.PropertyTag)]
        public string CurrentPageTitle { get; private set; }
        
        [Published( TagCreationOption.PropertyTag)]
        public int CurrentPageHeight { get; private set; }
    
        [Published( TagCreationOption.PropertyTag)]
        public int CurrentPageWidth { get; private set; }
    
        [Published( TagCreationOption.PropertyTag)]
        public int CurrentPageBorderWidth { get; private set; }
        
        [Published( TagCreationOption.PropertyTag)]
        public CjsColor CurrentPageBackgroundColor { get; private set; }
        
        [Published( TagCreationOption.PropertyTag)]
        public CjsColor CurrentPageBorderColor { get; private set; }
        
        public int CogSocketPort { get; private set; }
        
        #endregion
        
        /// <summary>
        /// Returns an enumerator for all of the WebUIService's child components of type WebPage.
        /// </summary>
        public static IEnumerable<WebPage> Pages 
        { 
            get 
            {
                // Resolves the service from the locator on each call, so this enumerates the pages
                // of whichever instance is currently registered.
                return Locator.Current.GetInstance<WebUIService>().ChildComponents.OfType<WebPage>();
            }     
        }
           
        
        #region IApplicationComponent Overrides

        /// <summary>
        /// Gives Designer an opportunity to set up for use in the Application
        /// </summary>
        /// <param name="content"></param>
        /// <param name="largeObjects"></param>
        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            base.Apply(content, largeObjects);

            // Runs after the base setup so the bundled web files are registered again each time a
            // project is applied.
            CreateProjectResourceComponents();
        }

        /// <summary>
        /// Handles WebPage component creation and adding the instance to the WebUIService.
        /// </summary>
        /// <param name="pathToFolder"></param>
        /// <returns>WebPage</returns>
        public WebPage CreateNewPage(string pathToFolder)
        {
            WebPage page = componentManager.CreateComponent<WebPage>(null, this);
            // New pages start at 1024 by 768 with a 2-pixel black border on a dim grey background.
            page.Width = 1024;
            page.Height = 768;
            // The first page created under this service becomes the default page; pages added
            // later are not marked default.
            if(!base.ChildComponents.OfType<WebPage>().Any())
            {
                page.IsDefault = true;
            }
            page.BackgroundColor = (CjsColor)System.Windows.Media.Colors.DimGray;
            page.BorderSize = 2;
            page.BorderColor = (CjsColor)System.Windows.Media.Colors.Black;
            page.DisplayFolder = pathToFolder;
            // the page needs to be added after all properties are set.
            base.AddChild(page);            
            return page;
        }

        #endregion

        #region Protected Methods
        protected override string GetServiceName()
        {
            return ((string)(Strings.LocalizationManager.GetString( "Cognex.Designer.WebHMI.Controls.Properties.Resources", "WebUIService.Name")));
        }

        protected override void OnNewProjectStarted()
        {
            // A new project gets, in order, the bundled resources, the data-change scripts and one
            // default page. The page is created last so it is the first WebPage child and becomes
            // the default.
            CreateProjectResourceComponents();
            AddPerVisibilyScripts();
            CreateNewPage(null);
        }
        
        private void CreateProjectResourceComponents()
        {
            // Resources are only registered when "Start.exe" is known to the file register;
            // otherwise the resource container is left unchanged.
            if( !fileRegister.Exists( "Start.exe"))
            {
                return;
            }

            string currentDirectory = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location) + "\\Html\\Top\\";
            // Collects every file under the Html\Top folder next to this assembly, in all
            // subfolders. Backing-class files and the two listed path endings are left out,
            // compared in lower case.
            List<string> files = Directory.EnumerateFiles( currentDirectory, "?*", SearchOption.AllDirectories).Where( 
                ( file) => {
                    return !file.ToLower().EndsWith( Strings.WebHMIBackingClassExtension)
                        && !file.ToLower().EndsWith( "/service/js") 
                        && !file.ToLower().EndsWith( "/modules/webhmi/");
                }).ToList();

            // Remove all resource components
            foreach(WebHMIResourceComponent script in
                resourceContainer.ChildComponents.OfType<WebHMIResourceComponent>().Reverse())
            {
                resourceContainer.RemoveChild(script.Name);
            }
            
            // Create one, overridden webresource for each file found.
            foreach( string file in files)
            {
                var resourceComponent = new WebHMIResourceComponent();
                
                // Skip html, lib, etc
                string shortenedFilename = file.Substring( file.IndexOf( Strings.HTMLDirectory) + 4);
                // Resource names use forward slashes, so a Windows path such as "js\app.js"
                // becomes "js/app.js".
                shortenedFilename = shortenedFilename.Replace( "\\", "/");
                
                resourceComponent.Name = shortenedFilename;
                resourceComponent.ResourceType = "";
                resourceComponent.LoadData( file);
                resourceComponent.IsHidden = true;
                // Two files can map to the same shortened name; the later file replaces the
                // earlier one, so each name is held only once.
                if( resourceContainer.ContainsChild( resourceComponent.Name))
                {
                    resourceContainer.RemoveChild( resourceComponent.Name);
                }
                resourceContainer.AddChild( resourceComponent);
            }
        }
        
        /// <summary>
        /// Adds the data change scripts to the script container if they are not already there.
        /// </summary>
        private void AddPerVisibilyScripts()
        {
            // Nothing is added when there is no script container.
            if( scriptContainer == null)
            {
                return;
            }

            // Adds the scripts only once; a project that already holds the named component keeps
            // its existing copy.
            if(!scriptContainer.ContainsChild( Strings.ProjectComponentHandles.RewriteResourceComponentName))
            {
                scriptContainer.AddChild(new WebHMIDataChangeScripts());
            }
        }
        #endregion
    }

}
