/*
 * Manages a web HMI's pages as child components of the service, keeps its settings in one settings
 * object, and publishes the current user, page and status values as forced tags. New projects get
 * fresh settings, data-change scripts and a first page, in that order. The static page helpers
 * find the registered service instance through the locator and keep at most one eligible page
 * marked as default. After project content is applied, resource components are cleared from the
 * resource container. Removing resources clears any image or icon proxy that still refers to them
 * by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation;
using Cognex.Designer.Remote;
using Cognex.Designer.Resources;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.Controls
{
    [Layer(ApplicationLayer.Application, -500000)]
    [AutoImport(ConflictResolution.Localized)]
    [TypeName("WebHMI")]
    [ComponentZone("Web")]
    public partial class WebUIService : ProjectComponentContainerService, IProjectSettingHost
    {
        [Published(TagCreationOption.Force)]
        public string CurrentUsername { get; private set; }

        [Published(TagCreationOption.Force)]
        public int CurrentAccessLevel { get; private set; }

        [Published(TagCreationOption.Force)]
        public string CurrentPageName { get; private set; }

        [Published(TagCreationOption.Force)]
        public string CurrentPageTitle { get; private set; }

        [Published(TagCreationOption.Force)]
        public int CurrentPageHeight { get; private set; }

        [Published(TagCreationOption.Force)]
        public int CurrentPageWidth { get; private set; }

        [Published(TagCreationOption.Force)]
        public int CurrentPageBorderWidth { get; private set; }

        [Published(TagCreationOption.Force)]
        public CjsColor CurrentPageBackgroundColor { get; private set; }

        [Published(TagCreationOption.Force)]
        public CjsColor CurrentPageBorderColor { get; private set; }

        [Published(TagCreationOption.Force)]
        public int CurrentStatus { get; private set; }

        [Published(TagCreationOption.Force)]
        public string CurrentStatusMessage { get; private set; }

        /// <summary>
        /// Resolves the service from the locator on every access, so the static helpers below work
        /// on the registered instance rather than on a particular object reference.
        /// </summary>
        public static IEnumerable<WebPage> Pages => Locator.Current.GetInstance<WebUIService>().ChildComponents.OfType<WebPage>();

        #region Settings
        [Saved]
        public WebUiServiceSettings Settings { get; set; }

        /// <summary>
        /// This and the next two properties read and write the Settings object directly, so
        /// Settings must be assigned before any of them is used.
        /// </summary>
        [Saved]
        public bool RequiresAuthentication
        {
            get { return Settings.RequiresAuthentication; }
            set { Settings.RequiresAuthentication = value; }
        }

        [Saved]
        public bool DisableNotifications
        {
            get { return Settings.DisableNotifications; }
            set { Settings.DisableNotifications = value; }
        }

        public int UITimeout
        {
            get { return Settings.UITimeout; }
            set { Settings.UITimeout = value; }
        }

        [Saved]
        public string[] LocalTags
        {
            // The getter rebuilds the list on each read from the host's tags that pass FilterTags,
            // giving the names of this service's own HMI tags.
            get => Host.Tags.Tags.Where(FilterTags).Select(t => t.Handle.Name).ToArray();
            set => _ = value;
        }
        #endregion

        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            // The base content is applied first, and the resource cleanup runs afterwards.
            base.Apply(content, largeObjects);
            ApplyMachineTagsResourceChanges();
        }

        private void ApplyMachineTagsResourceChanges()
        {
            // ToArray takes a copy so that children can be removed while the loop runs without
            // changing the sequence being enumerated.
            foreach (var oldResource in _resourceContainer.ChildComponents.Reverse().OfType<WebHMIResourceComponent>().ToArray())
            {
                _resourceContainer.RemoveChild(oldResource.Name);
            }
        }

        private void OnResourcesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only removals are handled, because adds, replaces and resets cannot leave a proxy
            // pointing at a resource that is gone.
            if (e.Action != NotifyCollectionChangedAction.Remove)
            {
                return;
            }

            foreach (var item in e.OldItems)
            {
                var resource = item as ResourceComponent;
                if (resource == null)
                {
                    continue;
                }

                // Any image proxy in the register whose resource name matches the removed resource
                // is reset to null, and the next loop does the same for control icons.
                foreach (var image in _register.GetAll().OfType<CjsImageProxy>().Where(i => i.Resource == resource.Name))
                {
                    image.Resource = null;
                }

                foreach (var control in _register.GetAll().OfType<CjsControlWithFontAndIconProxy>().Where(i => i.Icon == resource.Name))
                {
                    control.Icon = null;
                }
            }
        }

        #region WebPage 
        public static readonly ILogger Logger = LogManager.GetLogger(typeof(WebUIService));

        /// <summary>
        /// The page is fully configured before AddChild, so it joins the service with its size,
        /// colors and default flag already set.
        /// </summary>
        public WebPage CreateNewPage(string pathToFolder)
        {
            var page = _componentFactory.CreateComponent<WebPage>(null, this);
            page.Width = 1024;
            page.Height = 768;

            // The new page becomes default only if no existing page is default. For example, the
            // first page of a new project is marked default because the sequence is empty and All
            // returns true.
            if (ChildComponents.OfType<WebPage>().All(p => !p.IsDefault))
            {
                page.IsDefault = true;
            }

            page.BackgroundColor = new CjsColor(0xff, 0x56, 0x56, 0x56);
            page.BorderColor = new CjsColor(0xff, 0x4a, 0x4a, 0x4a);
            page.BorderSize = 1;

            page.DisplayFolder = pathToFolder;
            AddChild(page);

            return page;
        }

        public static void SetNewDefaultPage(WebPage page)
        {
            if(!CanSetAsDefaultPage(page))
            {
                return;
            }
            // Every other page loses its default flag, leaving this page as the only default.
            Pages.Where(p => p != page).ForEach(p => p.IsDefault = false);
            page.IsDefault = true;
        }

        public static void FindAndSetNewDefaultPage(WebPage oldPage)
        {
            if (!oldPage.IsDefault)
            {
                return;
            }
            // The old page's flag is cleared first, so a page only becomes default when one passes
            // CanSetAsDefaultPage. If none is found, no page is left default.
            oldPage.IsDefault = false;
            WebPage newDefaultPage = Pages.FirstOrDefault(p => p != oldPage && CanSetAsDefaultPage(p));
            if (newDefaultPage == null)
            {
                return;
            }
            SetNewDefaultPage(newDefaultPage);
        }

        public static bool CanSetAsDefaultPage(WebPage page)
        {
            // A page qualifies only if it is not already default and is in Standard mode, so pages
            // in any other mode can never become default.
            return !page.IsDefault && page.Mode == Cognex.Designer.WebHMI.Controls.Internal.PageMode.Standard;
        }
        #endregion

        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        protected override string GetServiceName()
        {
            return "cjsVisualizationTool";
        }

        protected override void OnNewProjectStarted()
        {
            // Settings must exist before the settings properties above are read, so it is created
            // first.
            Settings = new WebUiServiceSettings();

            ApplyDataChangeScripts();

            // Passing null leaves the page's display folder unset. Because no pages exist yet,
            // this page becomes the default.
            CreateNewPage(null);
        }

        private void ApplyDataChangeScripts()
        {
            // When no data-change script container exists, no scripts are added.
            if(ScriptDataChange == null)
            {
                return;
            }
            // The child is added only if it is missing, so calling this again does not create
            // duplicates.
            if (!ScriptDataChange.ContainsChild(@"@0x9c(0)"))
            {
                ScriptDataChange.AddChild(new WebHMIDataChangeScripts());
            }
        }

        private bool FilterTags(ITag tag)
        {
            // A tag counts as local only if it is in the HMI category and its parent handle is
            // this service's own handle.
            return tag.Category == TagCategory.HMI &&
                tag.Handle.Parent == Handle;
        }
    }
}
