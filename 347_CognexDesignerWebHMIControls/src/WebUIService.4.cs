/*
 * Hosts the web HMI pages of a project, publishes the current user and page values, and keeps the
 * HMI settings object. Loading a project runs the base Apply and then re-adds the installed HMI
 * pages as hidden resources. A new project creates fresh settings first, because the
 * authentication and timeout properties read through it. It then re-adds those resources, makes
 * sure a data-change script exists and creates a first page.
 */
namespace Cognex.Designer.WebHMI.Controls {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Resources;
    using System.IO;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.WebHMI.Controls.Scripts;
    using Cognex.Diagnostics.Logging;
    using Internal = Cognex.Designer.Core.Internal;

    [Layer( ApplicationLayer.Configuration, -500000d )]
    [AutoImport( ConflictResolution.Overwrite )]
    [TypeName("WebHMI")]
    [ComponentZone("Web")]
    public class WebUIService : ProjectComponentContainerService, IProjectSettingHost {
        // Tags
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


        /// <summary>
        /// Each access looks up the service instance through the service locator and keeps only its
        /// WebPage children.
        /// </summary>
        public static IEnumerable<WebPage> Pages
            => Cognex.ServiceLocator.Locator.Current.GetInstance<WebUIService>().ChildComponents.OfType<WebPage>();

        [Saved]
        public WebUiServiceSettings Settings { get; set; }

        /// <summary>
        /// Both this property and UITimeout forward to Settings, so Settings must be assigned
        /// before either is read or written.
        /// </summary>
        [Saved]
        public bool RequiresAuthentication {
            get => Settings.RequiresAuthentication;
            set => Settings.RequiresAuthentication = value;
        }

        public int UITimeout {
            get => Settings.UITimeout;
            set => Settings.UITimeout = value;
        }

        [Saved]
        public string[] LocalTags {
            // Returns the names of local tags whose handle parent is this service's handle.
            get => Host.Tags.Tags
                .Where(t => t.Category == TagCategory.LocalTag && ((Handle) t.Handle).Parent == this.Handle)
                .Select(t => t.Handle.Name).ToArray();
            set {  }
        }

        public override void Apply( ProjectContent content, ILargeObjectTable largeObjects ) {
            base.Apply( content, largeObjects );
            // Runs after the base content is applied, so the HTML resources are rebuilt each time
            // content is applied.
            AddDefaultHmiResourceIfNeeded();
        }

        public WebPage CreateNewPage(string pathToFolder) {
            var p = CreateComponent<WebPage>( null, this );
            // The check runs before AddChild, so only a page created while no WebPage child exists
            // becomes the default.
            if ( !ChildComponents.OfType<WebPage>().Any() )
                p.IsDefault = true;

            // New pages start at 1024x768 with a dim gray background and a 2-wide black border.
            p.Width = 1024;
            p.Height = 768;
            p.DisplayFolder = pathToFolder;
            p.BackgroundColor = Colors.DimGray;
            p.BorderSize = 2;
            p.BorderColor = Colors.Black;
            this.AddChild( p );
            return p;
        }

        public IProjectSetting GetSetting() {
            return Settings;
        }

        protected override string GetServiceName() {
            return WebHmiServiceNames.WebUi;
        }

        protected override void OnNewProjectStarted() {
            // Settings is assigned first because later steps and the forwarding properties
            // dereference it.
            Settings = new WebUiServiceSettings();

            AddDefaultHmiResourceIfNeeded();

            SetupTagsAndScripts();

            CreateNewPage(null);
        }

        private void AddDefaultHmiResourceIfNeeded() {
            // Continues only when a resource named "WebHMI" already exists.
            if ( !Host.Resources.Exists( "WebHMI" ) )
                return;

            List<string> allInstalledHmiPages;
            {
                // Scans Framework\CommonHMI beside the executing assembly recursively, skipping
                // .min, .header and .footer HTML files case-insensitively.
                var dir = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ) + @"\Framework\CommonHMI";
                allInstalledHmiPages = Directory.EnumerateFiles( dir, "*.html", SearchOption.AllDirectories )
                    .Where( file =>
                        !file.ToLower().EndsWith( ".min.html" ) && !file.ToLower().EndsWith( ".header.html" ) &&
                        !file.ToLower().EndsWith( ".footer.html" ) ).ToList();
            }

            // ToArray takes a snapshot, so removing children in the loop below does not change the
            // sequence being enumerated.
            var alreadyAdded = Host.Resources.ChildComponents.OfType<WebHMIResourceComponent>( ).Reverse().ToArray();

            foreach ( var resource in alreadyAdded ) {
                Host.Resources.RemoveChild( resource.Name );
            }

            foreach ( var file in allInstalledHmiPages ) {
                var res = new WebHMIResourceComponent();
                // Keeps the path after the first \Framework\ with forward slashes, e.g.
                // C:\App\Framework\CommonHMI\a\b.html becomes CommonHMI/a/b.html.
                var relFilePath = file.Substring( file.IndexOf(@"\Framework\") + @"\Framework\".Length );
                relFilePath = relFilePath.Replace( @"\", "/" );
                res.Name = relFilePath;
                res.ResourceType = "";
                res.LoadData( file );

                res.IsHidden = true;
                // Any child with the same name is removed first, so a resource name ends up with
                // one entry.
                if ( Host.Resources.ContainsChild( res.Name ) )
                    Host.Resources.RemoveChild( res.Name );
                Host.Resources.AddChild( res );
            }
        }

        private void SetupTagsAndScripts() {
            // Adds a WebHMIDataChangeScripts only when scripting exists and none is present, so
            // repeated calls add at most one.
            if ( Host.Scripting != null ) {
                var dataChangeScripts = Host.Scripting.Scripts.OfType<WebHMIDataChangeScripts>();
                if ( !dataChangeScripts.Any( ) ) {
                    Host.Scripting.AddChild(new WebHMIDataChangeScripts() );
                }
            }
        }

        private static readonly ILogger log = LogManager.GetLogger( typeof( WebUIService ) );
    }
}
