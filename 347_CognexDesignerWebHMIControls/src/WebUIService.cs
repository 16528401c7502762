/*
 * Keeps the project's web pages as child components, publishes session and current-page values,
 * and keeps the choice of default page consistent. A new project gets fresh settings, the bundled
 * sample media loaded into the resource service, a "Data Change" script container and one first
 * page. Applying saved content reloads that media and counts the entries of saved "Pages"
 * properties, and OnStart reports that count to telemetry when it is enabled.
 * RequiresAuthentication and UITimeout read and write through Settings, so they need Settings to
 * be non-null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.WebHMI.Controls.Properties;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.Controls
{
	[ComponentZone("Web")]
	[TypeName("WebHMI")]
	[Layer(ApplicationLayer.Common, -500000.0)]
	[UIThreadService]
	[AutoImport(ConflictResolution.AcceptExisting)]
	public class WebUIService : ProjectComponentContainerService, IProjectSettingHost, ICacheableProjectComponentRoot, IProjectComponentRoot, IProjectComponent
	{
		private string currentUsername;

		private Int32 currentAccessLevel;

		private string currentPageName;

		private string currentPageTitle;

		private Int32 currentPageHeight;

		private Int32 currentPageWidth;

		private Int32 currentPageBorderWidth;

		private CjsColor currentPageBackgroundColor;

		private CjsColor currentPageBorderColor;

		public const string ComponentZone = "Web";

		public const string DisplayName = "WebPages";

		private static readonly ILogger logger;

		private readonly IComponentFactory componentFactory;

		private readonly IRegister register;

		private readonly ResourceService resourceService;

		private readonly ScriptService scriptService;

		private readonly ITelemetryService telemetryService;

		/// <summary>
		/// Set by Apply and read only by OnStart. It stays 0 when Apply has not run and keeps its
		/// old value when counting throws.
		/// </summary>
		private int totalElements;

		private WebUiServiceSettings settings;

		/// <summary>
		/// These values are published without tag creation, and only code inside this class can set
		/// them.
		/// </summary>
		[Published(TagCreationOption.None)]
		public string CurrentUsername
		{
			get
			{
				return currentUsername;
			}
			private set
			{
				currentUsername = value;
			}
		}

		[Published(TagCreationOption.None)]
		public Int32 CurrentAccessLevel
		{
			get
			{
				return currentAccessLevel;
			}
			private set
			{
				currentAccessLevel = value;
			}
		}

		[Published(TagCreationOption.None)]
		public string CurrentPageName
		{
			get
			{
				return currentPageName;
			}
			private set
			{
				currentPageName = value;
			}
		}

		[Published(TagCreationOption.None)]
		public string CurrentPageTitle
		{
			get
			{
				return currentPageTitle;
			}
			private set
			{
				currentPageTitle = value;
			}
		}

		[Published(TagCreationOption.None)]
		public Int32 CurrentPageHeight
		{
			get
			{
				return currentPageHeight;
			}
			private set
			{
				currentPageHeight = value;
			}
		}

		[Published(TagCreationOption.None)]
		public Int32 CurrentPageWidth
		{
			get
			{
				return currentPageWidth;
			}
			private set
			{
				currentPageWidth = value;
			}
		}

		[Published(TagCreationOption.None)]
		public Int32 CurrentPageBorderWidth
		{
			get
			{
				return currentPageBorderWidth;
			}
			private set
			{
				currentPageBorderWidth = value;
			}
		}

		[Published(TagCreationOption.None)]
		public CjsColor CurrentPageBackgroundColor
		{
			get
			{
				return currentPageBackgroundColor;
			}
			private set
			{
				currentPageBackgroundColor = value;
			}
		}

		[Published(TagCreationOption.None)]
		public CjsColor CurrentPageBorderColor
		{
			get
			{
				return currentPageBorderColor;
			}
			private set
			{
				currentPageBorderColor = value;
			}
		}

		[Saved]
		public string[] LocalTags
		{
			get
			{
				// Computed on every read from the tag manager: the names of user-category tags
				// whose handle parent is this service. The setter ignores its value, so the saved
				// list is always rebuilt from live tags.
				return ((ITagManager)Host.Tags).Tags.Where(this.IsLocalUserTag).Select<ITag, string>((ITag t) => ((IApplicationComponent)t).Handle.Name).ToArray<string>();
			}
			set
			{
			}
		}

		public static IEnumerable<WebPage> Pages
		{
			get
			{
				// Static, so it resolves the service through the locator; the static default-page
				// helpers act on the registered instance rather than on a given one.
				return Locator.Current.GetInstance<WebUIService>().ChildComponents.OfType<WebPage>();
			}
		}

		[Saved]
		public bool RequiresAuthentication
		{
			get
			{
				return Settings.RequiresAuthentication;
			}
			set
			{
				Settings.RequiresAuthentication = value;
			}
		}

		[Saved]
		public WebUiServiceSettings Settings
		{
			get
			{
				return settings;
			}
			set
			{
				settings = value;
			}
		}

		public int UITimeout
		{
			get
			{
				return Settings.UITimeout;
			}
			set
			{
				Settings.UITimeout = value;
			}
		}

		public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
		{
			base.Apply(content, largeObjects);
			// Runs before the try block, so a failure while copying media is not caught here.
			this.CopySampleMediaFilesToResource();
			try
			{
                // Sums, over top-level sub-contents that have a "Pages" property, that
                // dictionary's count plus the counts of their direct sub-contents that have one.
                // Example: counts of 3 at the top and 2 and 4 below give 3 + 6 = 9. Deeper levels
                // are not counted.
                this.totalElements = Enumerable.Sum(Enumerable.Select(content.SubContents.Where((ProjectContent c) => ProjectContentUtilities.HasProperty(c, "Pages")), (ProjectContent c) => ProjectContentUtilities.GetProperty<Dictionary<string, object>>(c, "Pages").Count + Enumerable.Sum(Enumerable.Where<ProjectContent>(c.SubContents, (ProjectContent sub) => ProjectContentUtilities.HasProperty(sub, "Pages")), (ProjectContent sub) => ProjectContentUtilities.GetProperty<Dictionary<string, object>>(sub, "Pages").Count)));
			}
			catch (Exception ex)
			{
				WebUIService.logger.TraceException("Error occurred while counting total UI elements", ex);
			}
		}

		public static bool CanSetAsDefaultPage(WebPage page)
		{
			// Only a Standard-mode page that is not already the default qualifies.
			return !page.IsDefault && page.Mode == PageMode.Standard;
		}

		public WebPage CreateNewPage(string pathToFolder)
		{
			WebPage page = this.componentFactory.CreateComponent<WebPage>(null, this);
			page.Width = 1024;
			page.Height = 768;
			// All is true on an empty sequence, so the first page of a project always becomes the
			// default.
			if (Enumerable.All(base.ChildComponents.OfType<WebPage>(), (WebPage p) => !p.IsDefault))
			{
				page.IsDefault = true;
			}
			page.BackgroundColor = (CjsColor)Colors.DimGray;
			page.BorderColor = (CjsColor)Colors.Black;
			page.BorderSize = 2;
			page.DisplayFolder = pathToFolder;
			// The page is added only after its size, colours, border and folder are set.
			base.AddChild(page);
			return page;
		}

		public static void FindAndSetNewDefaultPage(WebPage oldPage)
		{
			if (!oldPage.IsDefault)
			{
				return;
			}
			// Takes the first other page that qualifies. If there is none, the old page stays the
			// default.
			WebPage page = Pages.FirstOrDefault(p => p != oldPage && CanSetAsDefaultPage(p));
			if (page != null)
			{
				SetNewDefaultPage(page);
			}
		}

		public Cognex.Designer.Core.Internal.IProjectSetting GetSetting()
		{
			return Settings;
		}

		public static void SetNewDefaultPage(WebPage page)
		{
			if (!CanSetAsDefaultPage(page))
			{
				return;
			}
			// Clears every other page before setting this one, so at most one page among Pages is
			// left marked as default. A page that is already the default fails
			// CanSetAsDefaultPage, so nothing changes.
			Enumerable.Where<WebPage>(Pages, (WebPage p) => p != page).ForEach(delegate(WebPage p)
			{
				p.IsDefault = false;
			});
			page.IsDefault = true;
		}

		protected override string GetServiceName()
		{
			return "WebPages";
		}

		protected override void OnNewProjectStarted()
		{
			// Settings is assigned first because RequiresAuthentication and UITimeout read through
			// it.
			this.Settings = new WebUiServiceSettings();
			this.CopySampleMediaFilesToResource();
			this.CreateWebHMIDataChangeScriptFile();
			// A null folder leaves the first page without a display folder.
			this.CreateNewPage(null);
		}

		protected override void OnStart()
		{
			base.OnStart();
			int pagesCount;
			// With telemetry disabled, only the base start logic runs.
			if (!this.telemetryService.Enabled)
			{
				return;
			}
			ScriptContainer scriptContainer = ((ProjectComponentContainer)this.scriptService).GetChild("Data Change") as ScriptContainer;
			// Counts the children of the "Data Change" container. The count is 0 when that child
			// is missing or is not a ScriptContainer.
			int totalScriptCount = ((scriptContainer == null) ? 0 : Enumerable.Count<IProjectComponent>(((ProjectComponentContainer)scriptContainer).ChildComponents));
			pagesCount = Enumerable.Count<WebPage>(Pages);
			// The total script metric adds scripts and counted elements: 5 scripts and 9 elements
			// report 14.
			this.telemetryService.Track(base.ServiceName + "/TelemetrySWLaunches", null, new Dictionary<string, double>
			{
				{
					"TelemetrySTotalWebPagesCount",
					(double)pagesCount
				},
				{
					"TelemetryRTotalWebScriptCount",
					(double)(totalScriptCount + this.totalElements)
				},
				{
					"TelemetrySTotalWebPagesObjectCount",
					(double)totalScriptCount
				},
				{
					"TelemetryTotalDataBindings",
					(double)this.totalElements
				}
			});
		}

		private void CopySampleMediaFilesToResource()
		{
			// Does nothing unless the register has the "LogInVision" key.
			if (!this.register.Exists("LogInVision"))
			{
				return;
			}
			// Looks for the media folder next to the executing assembly first, then falls back to
			// the assembly folder's parent.
			string mediaFileFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Samples\\MediaFiles\\";
			if (!Directory.Exists(mediaFileFolder))
			{
				mediaFileFolder = Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + "\\Samples\\MediaFiles\\";
			}
			List<string> mediaFiles = Directory.EnumerateFiles(mediaFileFolder, "*.*", SearchOption.AllDirectories).Where(IsSampleMediaFile).ToList<string>();
			// Removes every existing WebHMIResourceComponent before reloading. Enumerable.Reverse
			// buffers the children, so removing them does not disturb the loop.
			foreach (WebHMIResourceComponent existingResource in Enumerable.Reverse<IProjectComponent>(((ProjectComponentContainer)this.resourceService).ChildComponents).OfType<WebHMIResourceComponent>())
			{
				((ProjectComponentContainer)this.resourceService).RemoveChild(existingResource.Name);
			}
			foreach (string file in mediaFiles)
			{
				WebHMIResourceComponent resource = new WebHMIResourceComponent();
				// The resource name is the part of the path after the marker, skipping four
				// characters from where it starts, with path separators replaced.
				string resourceName = file.Substring(file.IndexOf("<media name marker>") + 4);
				resourceName = resourceName.Replace("<path separator>", "<resource separator>");
				resource.Name = resourceName;
				resource.ResourceType = "";
				resource.LoadData(file);
				resource.IsHidden = true;
				// A later file whose name matches an earlier resource replaces that resource
				// instead of adding a duplicate.
				if (((ProjectComponentContainer)this.resourceService).ContainsChild(resource.Name))
				{
					((ProjectComponentContainer)this.resourceService).RemoveChild(resource.Name);
				}
				((ProjectComponentContainer)this.resourceService).AddChild(resource);
			}
		}

		private static bool IsSampleMediaFile(string file)
		{
			// Lowercasing makes the suffix checks case-insensitive.
			string lowerFile = file.ToLower();
			return !lowerFile.EndsWith(".cd") && !lowerFile.EndsWith("<excluded suffix 2>") && !lowerFile.EndsWith("<excluded suffix 3>") && !lowerFile.EndsWith("<excluded suffix 4>") && !lowerFile.EndsWith("<excluded suffix 5>");
		}

		private void CreateWebHMIDataChangeScriptFile()
		{
			// Skipped when there is no script service or the container already exists, so repeated
			// calls never add a second one.
			if (this.scriptService == null || ((ProjectComponentContainer)this.scriptService).ContainsChild("Data Change"))
			{
				return;
			}
			((ProjectComponentContainer)this.scriptService).AddChild(new WebHMIDataChangeScripts());
		}

		static WebUIService()
		{
			logger = LogManager.GetLogger(typeof(WebUIService));
		}

		private bool IsLocalUserTag(ITag tag)
		{
			if (tag.Category == TagCategory.User)
			{
				// Compares handles by reference, so only tags created directly under this
				// service's handle count as local.
				return (object)((IApplicationComponent)tag).Handle.Parent == this.Handle;
			}
			return false;
		}
	}
}
