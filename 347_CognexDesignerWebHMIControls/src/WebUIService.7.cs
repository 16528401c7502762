using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.WebHMI.Controls.Scripts;

namespace Cognex.Designer.WebHMI.Controls {
	/// <summary>
	///     Represents the service for the WebHMI controls component
	/// </summary>
	[TypeName("WebHMI")]
	[AutoImport(ConflictResolution.Overwrite)]
	[Layer(ApplicationLayer.Application, sortOrder: -500000)]
	[ComponentZone("Web")]
	public partial class WebUIService : ProjectComponentContainerService, IProjectSettingHost {
		private static readonly ILogger Log = LogManager.GetLogger(typeof(WebUIService));

		/// <summary>
		///     Gets a collection of all the WebPages in the service
		/// </summary>
		public static IEnumerable<WebPage> Pages =>
				Locator.Current.GetInstance<WebUIService>(null).ChildComponents.OfType<WebPage>();

		#region Tags

		/// <summary>
		///     Gets the username of the currently active user
		/// </summary>
		[Published]
		public string CurrentUsername { get; private set; }

		/// <summary>
		///     Gets the access level of the currently active user
		/// </summary>
		[Published]
		public int CurrentAccessLevel { get; private set; }

		/// <summary>
		///     Gets the name of the current page
		/// </summary>
		[Published]
		public string CurrentPageName { get; private set; }

		/// <summary>
		///     Gets the title of the current page
		/// </summary>
		[Published]
		public string CurrentPageTitle { get; private set; }

		/// <summary>
		///     Gets the height of the current page
		/// </summary>
		[Published]
		public int CurrentPageHeight { get; private set; }

		/// <summary>
		///     Gets the width of the current page
		/// </summary>
		[Published]
		public int CurrentPageWidth { get; private set; }

		/// <summary>
		///     Gets the border width of the current page
		/// </summary>
		[Published]
		public int CurrentPageBorderWidth { get; private set; }

		/// <summary>
		///     Gets the background color of the current page
		/// </summary>
		[Published]
		public CjsColor CurrentPageBackgroundColor { get; private set; }

		/// <summary>
		///     Gets the border color of the current page
		/// </summary>
		[Published]
		public CjsColor CurrentPageBorderColor { get; private set; }

		/// <summary>
		///     Gets the status code of the webui/runtime interface.
		/// </summary>
		[Published]
		public int CurrentStatus { get; private set; }

		/// <summary>
		///     Gets the status message of the webui/runtime interface.
		/// </summary>
		[Published]
		public string CurrentStatusMessage { get; private set; }

		#endregion

		#region Settings 

		/// <summary>
		///     Gets or sets the settings for this component
		/// </summary>
		[Saved]
		public WebUiServiceSettings Settings { get; set; }

		/// <summary>
		///     Gets or sets a value indicating whether auth is required for the HMI
		/// </summary>
		[Saved]
		public bool RequiresAuthentication {
			get => Settings.RequiresAuthentication;
			set => Settings.RequiresAuthentication = value;
		}

		/// <summary>
		///     Gets or sets a value indicating whether notifications are disabled
		/// </summary>
		[Saved]
		public bool DisableNotifications {
			get => Settings.DisableNotifications;
			set => Settings.DisableNotifications = value;
		}

		/// <summary>
		///     Gets or sets the UI files intercommunication timeout
		/// </summary>
		public int UITimeout {
			get => Settings.UITimeout;
			set => Settings.UITimeout = value;
		}

		/// <summary>
		///     Gets or sets the local tags
		/// </summary>
		[Saved]
		public string[] LocalTags {
			get {
				// The list is built from the tag manager on every read. Only local tags whose
				// parent is this service count.
				var localTags = ((ITagManager)Host.Tags).Tags.Where(IsLocalTag);
				return localTags.Select(t => t.Handle.Name).ToArray();
			}
			// Setting does nothing on purpose, because the value is always rebuilt from the tags.
			set { }
		}

		#endregion

		#region Private methods

		private bool IsLocalTag(ITag t) {
			if (t.Category == TagCategory.Local) {
				return t.Handle.Parent == Handle;
			}

			return false;
		}

		#endregion

		/// <summary>
		///     Applies the project state when loaded from a file
		/// </summary>
		/// <param name="content">The content object for the object graph being loaded</param>
		/// <param name="largeObjects">The resource table for the object graph being loaded</param>
		public override void Apply(ProjectContent content, ILargeObjectTable largeObjects) {
			base.Apply(content, largeObjects);
			RemoveResourceComponents();
		}

		private void RemoveResourceComponents() {
			// Children are taken in reverse so that removing one does not shift the entries not
			// yet visited. Every resource component is removed after each load, so none survives
			// from the loaded file.
			foreach (var resource in resourcesContainer.ChildComponents.Reverse().OfType<WebHMIResourceComponent>())
				resourcesContainer.RemoveChild(resource.Name);
		}

		/// <summary>
		///     Creates a new WebPage in the WebUIService
		/// </summary>
		/// <param name="pathToFolder">The parent folder for the new page</param>
		/// <returns>The new webpage</returns>
		public WebPage CreateNewPage(string pathToFolder) {
			var page = componentFactory.CreateComponent<WebPage>(null, this);

			page.Width = 1024;
			page.Height = 768;

			// The first page made becomes the default, so a project always gets one default as
			// soon as it has a page. Later pages leave the existing default alone.
			if (ChildComponents.OfType<WebPage>().All(p => !p.IsDefault))
				page.IsDefault = true;

			// Colors are given as four 0 to 255 components. The border is slightly darker than the
			// background.
			page.BackgroundColor = new CjsColor(255, 86, 86, 86);

			page.BorderColor = new CjsColor(255, 74, 74, 74);
			page.BorderSize = 1;

			page.DisplayFolder = pathToFolder;

			AddChild(page);

			return page;
		}

		/// <summary>
		///     Sets the given web page as the default
		/// </summary>
		/// <param name="page">The web page to set as the default</param>
		public static void SetNewDefaultPage(WebPage page) {
			if (!CanSetAsDefaultPage(page))
				return;

			// Every other page is cleared before this one is set, so at most one page is default
			// at a time. A page that is not standard, or is already default, fails the check above
			// and changes nothing.
			Pages.Where(p => p != page).ForEach(p => p.IsDefault = false);
			page.IsDefault = true;
		}

		/// <summary>
		///     Finds the other web page and set it as the default
		/// </summary>
		/// <param name="oldPage">The web page to leave out of the search</param>
		public static void FindAndSetNewDefaultPage(WebPage oldPage) {
			if (!oldPage.IsDefault)
				return;

			// The old page loses default status even when no other page qualifies. If all
			// remaining pages are non-standard, the project is left with no default page.
			oldPage.IsDefault = false;

			// The old page is already cleared, yet it is still left out by reference so that it
			// cannot be picked again.
			WebPage firstOtherPage = Pages.FirstOrDefault(p => p != oldPage && CanSetAsDefaultPage(p));
			if (firstOtherPage != null) {
				SetNewDefaultPage(firstOtherPage);
			}
		}

		/// <summary>
		///     Checks if a web page is appropriate to set as the default
		/// </summary>
		/// <param name="page">The web page to check</param>
		/// <returns>True if the web page is appropriate to set as the default false otherwise</returns>
		public static bool CanSetAsDefaultPage(WebPage page) {
			// Only standard-mode pages can be default. A page that is already default counts as
			// not settable, which makes repeated calls do nothing.
			return !page.IsDefault && page.Mode == PageMode.Standard;
		}

		/// <summary>
		///     Gets the settings for this component
		/// </summary>
		/// <returns>The settings for this component</returns>
		public IProjectSetting GetSetting() {
			return Settings;
		}


		/// <summary>
		///     Gets the name for the ProjectComponentContainerService
		/// </summary>
		/// <returns>The service name</returns>
		protected override string GetServiceName() {
			return "Web_HMI";
		}


		/// <summary>
		///     Creates a new WebUiServiceSettings when a new solution is opened
		/// </summary>
		protected override void OnNewProjectStarted() {
			// Settings must exist before anything else runs, because the settings properties pass
			// straight through to it and would fail while it is null.
			Settings = new WebUiServiceSettings();
			AddDataChangeScripts();
			// A null folder puts the first page at the top level.
			CreateNewPage(null);
		}

		private void AddDataChangeScripts() {
			// The scripts container may be absent. The name check keeps repeated new-project
			// starts from adding a second copy of the scripts.
			if (scriptsContainer == null) {
				return;
			}

			if (scriptsContainer.ContainsChild("WebHMIDataChangeScripts"))
				return;

			scriptsContainer.AddChild(new WebHMIDataChangeScripts());
		}

		/// <summary>
		/// Only removals matter here. Adds, moves and resets return at once, so a reset that clears
		/// the whole collection does not clear any references.
		/// </summary>
		private void OnResourcesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			if (e.Action != NotifyCollectionChangedAction.Remove) return;

			// A collection change can report several removed children at once, so every one is
			// handled. Items that are not resource components are skipped.
			foreach (object obj in e.OldItems) {
				var resource = obj as ResourceComponent;
				if (resource == null)
					continue;

				// Image and icon proxies refer to a resource by name, so a removed resource would
				// leave them pointing at nothing. Clearing the name to null removes the reference.
				foreach (var imageProxy in register.GetAll().OfType<CjsImageProxy>().Where(i => i.Resource == resource.Name))
					imageProxy.Resource = null;

				foreach (var iconProxy in register.GetAll().OfType<CjsControlWithFontAndIconProxy>().Where(i => i.Icon == resource.Name))
					iconProxy.Icon = null;
			}
		}
	}
}
