/*
 * Holds a project's web HMI pages as child components and exposes the current user, access level,
 * page layout and status as published properties with private setters. The static Pages property
 * finds the service through the service locator, so the static default-page helpers act on
 * whatever instance the locator returns. CreateNewPage builds a page with a fixed size and colors.
 * The default-page helpers move the default flag between pages so that only standard pages receive
 * it. Starting a new project creates the settings, makes sure one data change script exists and
 * adds a first page. Applying project content strips web HMI resource components from the resource
 * service, and the collection handler clears image and icon references to a removed resource.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Cognex.Designer.WebHMI.Controls
{
    [Layer(ApplicationLayer.Web, -500000)]
    [ComponentZone("Web")]
    [TypeName("WebHMI")]
    [AutoImport(ConflictResolution.Replace)]

    public class WebUIService : ProjectComponentContainerService, IProjectSettingHost
    {
        // runtime variables
        private string _currentUserName;
        /// <summary>
        /// Backs CurrentAccessLevel, not a property named after modality.
        /// </summary>
        private int _currentModality;
        private string _currentPageName;
        private string _currentPageTitle;
        private int _currentPageHeight;
        private int _currentPageWidth;
        private int _currentPageBorderWidth;
        private CjsColor _currentPageBackgroundColor;
        private CjsColor _currentPageBorderColor;
        private int _currentStatus;
        private string _currentStatusMessage;

        private readonly ScriptService _scriptService;
        private readonly ResourceService _resourceService;
        private readonly IComponentFactory _projectComponentFactory;
        private readonly IRegister _projectComponentRegister;

        
        public const string DisplayName = "WebPages";
        public const string ComponentZone = "Web";
        private static readonly ILogger Log = LogManager.GetLogger(typeof(WebUIService));
        /// <summary>
        /// The RequiresAuthentication, DisableNotifications and UITimeout properties read and write
        /// through this object, so it must be assigned before any of them is used, or they throw
        /// NullReferenceException.
        /// </summary>
        private WebUiServiceSettings webUiServiceSettings;

        [Published]
        public string CurrentUsername
        {
            get { return _currentUserName; }
            private set { _currentUserName = value; }
        }

        [Published]
        public int CurrentAccessLevel
        {
            get { return _currentModality; }
            private set { _currentModality = value; }
        }

        [Published]
        public string CurrentPageName
        {
            get { return _currentPageName; }
            private set { _currentPageName = value; }
        }

        [Published]
        public string CurrentPageTitle
        {
            get { return _currentPageTitle; }
            private set { _currentPageTitle = value; }
        }

        [Published]
        public int CurrentPageHeight
        {
            get { return _currentPageHeight; }
            private set { _currentPageHeight = value; }
        }
        [Published]
        public int CurrentPageWidth
        {
            get { return _currentPageWidth; }
            private set { _currentPageWidth = value; }
        }

        [Published]
        public int CurrentPageBorderWidth
        {
            get { return _currentPageBorderWidth; }
            private set { _currentPageBorderWidth = value; }
        }

        [Published]
        public CjsColor CurrentPageBackgroundColor
        {
            get { return _currentPageBackgroundColor; }
            private set { _currentPageBackgroundColor = value; }
        }

        [Published]
        public CjsColor CurrentPageBorderColor
        {
            get { return _currentPageBorderColor; }
            private set { _currentPageBorderColor = value; }
        }

        [Published]
        public int CurrentStatus
        {
            get { return _currentStatus; }
            private set { _currentStatus = value; }
        }

        [Published]
        public string CurrentStatusMessage
        {
            get { return _currentStatusMessage; }
            private set { _currentStatusMessage = value; }
        }

        /// <summary>
        /// Each read asks the locator for the service again, and the result is a lazy query, so it
        /// reflects the children present when it is enumerated.
        /// </summary>
        public static IEnumerable<WebPage> Pages
        {
            get
            {
                var webUIService = Locator.Current.GetInstance<WebUIService>(); 
                return webUIService.ChildComponents.OfType<WebPage>() ;
            }
        }

        [Saved]
        public WebUiServiceSettings Settings
        {

            get => webUiServiceSettings;
            set => webUiServiceSettings = value;
        }

        [Saved]
        public bool RequiresAuthentication
        {
            get => Settings.RequiresAuthentication;
            set => Settings.RequiresAuthentication = value;
        }

        [Saved]
        public bool DisableNotifications
        {
            get => Settings.DisableNotifications;
            set => Settings.DisableNotifications = value;
        }

        /// <summary>
        /// Has no [Saved] attribute of its own; its value is stored only inside Settings, which is
        /// marked [Saved].
        /// </summary>
        public int UITimeout
        {
            get => Settings.UITimeout;
            set => Settings.UITimeout = value;
        }

        [Saved]
        public string[] LocalTags
        {
            get
            {
                // Computed on every read: it keeps tags in the Local category whose handle's
                // parent is this service's handle and returns their handle names.
                return Host.Tags.
                    Tags.Where(t => t.Category == TagCategory.Local && ((IApplicationComponent)t)
                    .Handle.Parent == Handle)
                    .Select(t => ((IApplicationComponent)t).Handle.Name)
                    .ToArray();
            }

            // The setter discards the assigned array, so the getter always returns the tags found
            // in Host.Tags rather than a stored list.
            set { }
        }

        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            // The base class applies the content first; the web HMI resource components it leaves
            // in the resource service are then removed.
            base.Apply(content, largeObjects);
            SetupWebResources();
        }

        public WebPage CreateNewPage(string pathToFolder)
        {
            var page = _projectComponentFactory.CreateComponent<WebPage>(null, this);

            page.DisplayFolder = pathToFolder;
            page.Width = 1024;
            page.Height = 768;
            page.BackgroundColor = new CjsColor(255, 86, 86, 86);
            page.BorderColor = new CjsColor(255, 74, 74, 74);
            page.BorderSize = 1;
            // All returns true on an empty sequence, so the first page created for a project
            // becomes the default. With one default page already present, the new page stays
            // non-default.
            if (ChildComponents.OfType<WebPage>().All(p => !p.IsDefault))
                page.IsDefault = true;

            // The page is fully configured, including its default flag, before it joins the
            // children and so becomes visible through Pages.
            AddChild(page);
            return page;
        }

        public static void SetNewDefaultPage(WebPage page)
        {
            // Calling this on a page that is already default, or on a non-standard page, changes
            // nothing.
            if (CanSetAsDefaultPage(page))
            {
                // Clears the flag on every other page so that only the given page is left as
                // default.
                Pages.Where(p => p != page).ForEach(p => p.IsDefault = false);
                
                page.IsDefault = true;
            }
        }

        public static void FindAndSetNewDefaultPage(WebPage oldPage)
        {
            if (oldPage.IsDefault)
            {
                // Cleared before the search so the old page stops being default even if no
                // replacement is found. Example: with pages A (default), B (non-standard) and C
                // (standard), removing A's default makes C the default. With only A and B, no page
                // is left as default.
                oldPage.IsDefault = false;
                // The old page must be excluded by identity, because after its flag is cleared it
                // would pass CanSetAsDefaultPage itself.
                var newDefault = Pages.FirstOrDefault(p => p != oldPage && CanSetAsDefaultPage(p));
                if (newDefault != null)
                    SetNewDefaultPage(newDefault);
            }
        }

        public static bool CanSetAsDefaultPage(WebPage page)
        {
            return !page.IsDefault && page.Mode == PageMode.Standard;
        }
        
        private void SetupScript()
        {
            // Without a script service, no data change script is created.
            if (_scriptService == null)
                return;

            // Adds the data change script only if none exists, so repeated calls never create
            // duplicates.
            if (!_scriptService.ChildComponents.OfType<WebHMIDataChangeScripts>().Any())
            {
                _scriptService.AddChild(new WebHMIDataChangeScripts());
            }
        }

        private void SetupWebResources()
        {
            // Removes every WebHMIResourceComponent by name while walking the children in reverse
            // order.
            foreach (var webHMIResourceComponent in _resourceService.ChildComponents.Reverse().OfType<WebHMIResourceComponent>())
            {
                _resourceService.RemoveChild(webHMIResourceComponent.Name);
            }
        }

        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        protected override string GetServiceName()
        {
            return Strings.WebHMI_Controls_Title;
        }

        protected override void OnNewProjectStarted()
        {
            // Settings is created first because CreateNewPage and the settings-backed properties
            // rely on it being non-null.
            Settings = new WebUiServiceSettings();
            SetupScript();
            // A null folder places the first page without a display folder.
            CreateNewPage(null);
        }

        private void OnCollectionChanged(object o, NotifyCollectionChangedEventArgs args)
        {
            // Only Remove actions are handled; for other actions, existing references to resources
            // stay as they are.
            if (args.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (object oldItem in args.OldItems)
                {
                    var webResourceComponent = oldItem as ResourceComponent;

                    if (webResourceComponent != null)
                    {
                        // Image proxies refer to resources by name, so any proxy whose name
                        // matches the removed component is reset to null.
                        foreach (var cjsImageProxy in _projectComponentRegister.GetAll().OfType<CjsImageProxy>().Where(i => i.Resource == webResourceComponent.Name))
                        {
                            cjsImageProxy.Resource = null;
                        }

                        // Control icons are matched by resource name in the same way and cleared.
                        foreach (var controlIcon in _projectComponentRegister.GetAll().OfType<CjsControlWithFontAndIconProxy>()
                            .Where(i => i.Icon == webResourceComponent.Name))
                        {
                            controlIcon.Icon = null;
                        }
                    }
                }
            }
        }
    }
}
