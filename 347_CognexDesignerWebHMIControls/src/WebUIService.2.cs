using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Resources;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

using Host = Cognex.Designer.Core.Internal.Host;
using System.Linq;

using System.Windows.Media;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.WebHMI.Controls.Scripts;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
	/// Defines a service to save user-configured web pages.
    /// </summary>
    [TypeName("WebHMI")]
    [ComponentZone("Web")]
    [AutoImport(ConflictResolution.ConflictLink)]
    [Layer(ApplicationLayer.Service, -500000)]
    public partial class WebUIService : ProjectComponentContainerService, IProjectSettingHost
    {
        /// <summary>
        /// Gets the username of the currently logged in user.
        /// </summary>
        [Published(TagCreationOption.Automatic)]
        public string CurrentUsername { get; private set; }

        /// <summary>Port of the runtime's socket, added to each page's address (as in the other copies of the service).</summary>
        public int CogSocketPort { get; private set; }

        /// <summary>
        /// Gets a numeric value corresponding to the currently logged in user's access level.
        /// </summary>
        [Published(TagCreationOption.Automatic)]
        public int CurrentAccessLevel { get; private set; }

        /// <summary>
        /// Gets the name of the currently displayed page.
        /// </summary>
        [Published(TagCreationOption.Automatic)]
        public string CurrentPageName { get; private set; }

        /// <summary>
        /// Gets the title of the currently displayed page.
        /// </summary>
        [Published(TagCreationOption.Automatic)]
        public string CurrentPageTitle { get; private set; }

        /// <summary>
        /// Gets the height of the currently displayed page.
        /// </summary>
        [Published(TagCreationOption.Automatic)]
        public int CurrentPageHeight { get; private set; }

        /// <summary>
        /// Gets the width of the currently displayed page.
        /// </summary>
        [Published(TagCreationOption.Automatic)]
        public int CurrentPageWidth { get; private set; }

        /// <summary>
        /// Gets the border width of the currently displayed page.
        /// </summary>
        [Published(TagCreationOption.Automatic)]
        public int CurrentPageBorderWidth { get; private set; }

        /// <summary>
        /// Gets the background color of the currently displayed page.
        /// </summary>
        [Published(TagCreationOption.Automatic)]
        public CjsColor CurrentPageBackgroundColor { get; private set; }

        /// <summary>
        /// Gets the border color of the currently displayed page.
        /// </summary>
        [Published(TagCreationOption.Automatic)]
        public CjsColor CurrentPageBorderColor { get; private set; }

        /// <summary>
        /// Retrieve all pages
        /// </summary>
        public static IEnumerable<WebPage> Pages => Locator.Current.GetInstance<WebUIService>().ChildComponents.OfType<WebPage>();

        /// <summary>
        /// Gets the settings for the web UI services.
        /// </summary>
        [Saved]
        public WebUiServiceSettings Settings { get; set; }

        /// <summary>
        /// Gets a value indicating whether the web UI requires authentication information.
        /// </summary>
        [Saved]
        public bool RequiresAuthentication
        {
            // This reads through Settings, which must be assigned first, either by loading or by
            // OnNewProjectStarted.
            get => Settings.RequiresAuthentication;
            set => Settings.RequiresAuthentication = value;
        }

        /// <summary>
        /// Gets or sets the amount of inactive time (in seconds) before the 
        /// web page resets to the initial page.
        /// </summary>
        /// <remarks>Resetting is disabled when this property is set to zero.</remarks>
        public int UITimeout
        {
            // A value of 0 disables the reset to the initial page.
            get => Settings.UITimeout;
            set => Settings.UITimeout = value;
        }

        #region Local tags settings on import

        [Saved]
        public string[] LocalTags
        {
            // The value is rebuilt on each read from the host's local tags whose parent is this
            // service. What is saved reflects the current tags, not a stored array.
            get => Host.Tags.Tags
                .Where(t => t.Category == TagCategory.Local && t.Handle.Parent == this.Handle)
                .Select(t => t.Handle.Name)
                .ToArray();
            set
            {
            }
        }

        #endregion

        /// <inheritdoc />
        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            // Static resources are reloaded after the base content is applied, so the images on
            // disk replace any loaded copies.
            base.Apply(content, largeObjects);

            this.AddStaticContent();
        }

        /// <summary>
        /// Creates a new web page.
        /// </summary>
        public WebPage CreateNewPage(string pathToFolder)
        {
            var newPage = Host.Addins.CreateComponent<WebPage>(string.Empty, this);
            // New pages start at 1024 by 768, with a 2-wide black border on a dim gray background.
            newPage.Width = 1024;
            newPage.Height = 768;

            // The new page becomes the default only when no existing page is the default. With no
            // pages, All returns true, so the first page created is always the default.
            if (this.ChildComponents.OfType<WebPage>().All(p => !p.IsDefault))
            {
                newPage.IsDefault = true;
            }

            newPage.BackgroundColor = (CjsColor)System.Windows.Media.Colors.DimGray;
            newPage.BorderColor = (CjsColor)System.Windows.Media.Colors.Black;
            newPage.BorderSize = 2;
            newPage.DisplayFolder = pathToFolder;

            // Add the page as a child
            this.AddChild(newPage);

            return newPage;
        }

        public static void SetNewDefaultPage(WebPage page)
        {
            if (!CanSetAsDefaultPage(page))
            {
                return;
            }

            // Set all pages to false, then the input page to true.
            Pages.Where(p => p != page).ForEach(p => p.IsDefault = false);
            // The other pages are cleared first, so exactly one page ends up as the default.
            page.IsDefault = true;
        }

        public static void FindAndSetNewDefaultPage(WebPage oldPage)
        {
            // Nothing changes when the page being replaced was not the default.
            if (oldPage.IsDefault)
            {
                // The first eligible page other than the old one takes over. If none qualifies,
                // the old page keeps its default flag.
                var newPage = Pages.FirstOrDefault(p => p != oldPage && CanSetAsDefaultPage(p));
                if (newPage != null)
                {
                    SetNewDefaultPage(newPage);
                }
            }
        }

        public static bool CanSetAsDefaultPage(WebPage page)
        {
            // A page that is already the default, or is not in Standard mode, is rejected. This
            // makes SetNewDefaultPage a no-op for the current default.
            return !page.IsDefault && page.Mode == PageMode.Standard;
        }

        /// <inheritdoc />
        public IProjectSetting GetSetting() => this.Settings;

        /// <inheritdoc />
        protected override string GetServiceName()
        {
            // This name identifies the service and is returned by GetServiceName.
            return nameof(WebUIService);
        }

        /// <inheritdoc/>
        protected override void OnNewProjectStarted()
        {
            // Settings are created before anything else, because properties such as
            // RequiresAuthentication dereference them.
            this.Settings = new WebUiServiceSettings();
            this.AddStaticContent();
            this.AddDataChangeScripts();
            // The page is created last. As the only page, it becomes the default.
            this.CreateNewPage(null);
        }

        /// <summary>
        /// Add the static content of media directories.
        /// </summary>
        private void AddStaticContent()
        {
            // Static content is loaded only when the register holds this key; otherwise the
            // existing resource children are left untouched.
            if (!Host.Register.Exists("STATIC_CONTENT_REGISTER_KEY"))
            {
                return;
            }

            // The image folder is found next to the executing assembly, not the working directory.
            var locationFile = Assembly.GetExecutingAssembly().Location;
            var resourcesPath = Path.GetDirectoryName(locationFile) + @"\Files\images";
            // The search walks every subfolder. Names are lowercased before the suffix checks, so
            // the exclusions ignore case.
            var drawings = Directory.EnumerateFiles(
                resourcesPath,
                "*.*",
                SearchOption.AllDirectories)
                .Where(file => !file.ToLower().EndsWith("thumbs.db") && !file.ToLower().EndsWith("readme.txt") && !file.ToLower().EndsWith(".cs"))
                .ToList();

            // Every previously loaded resource component is removed before reloading. The array
            // snapshot lets children be removed without changing the sequence being enumerated.
            foreach (var component in this.ChildComponents.OfType<WebHMIResourceComponent>().Reverse().ToArray())
            {
                this.RemoveChild(component.Name);
            }

            foreach (var file in drawings)
            {
                var drawing = new WebHMIResourceComponent();
                // The name is taken from the text after the "images\" segment, with path
                // separators turned into dots, so files in different subfolders get distinct child
                // names.
                var name = file.Substring(file.IndexOf(@"images\") + @"images\".Length).Replace(@"\", ".");
                drawing.Name = name;
                drawing.ResourceType = "";
                drawing.LoadData(file);
                drawing.IsHidden = true;

                // A child with the same name is replaced rather than duplicated, so reloading
                // never fails on an existing name.
                if (this.ContainsChild(drawing.Name))
                {
                    this.RemoveChild(drawing.Name);
                }

                this.AddChild(drawing);
            }
        }

        /// <summary>
        /// Adds the static scripts for data changes.
        /// </summary>
        private void AddDataChangeScripts()
        {
            // The scripts child is added only once, so calling this again never duplicates it.
            if (!this.ContainsChild(nameof(WebHMIDataChangeScripts)))
            {
                this.AddChild(new WebHMIDataChangeScripts());
            }
        }
    }
}
