using System;
using System.Collections.Generic;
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
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.Controls
{
	[ComponentZone("Web")]
	[Layer(ApplicationLayer.ApplicationFramework, -500000)]
	[TypeName("WebHMI")]
	[AutoImport(ConflictResolution.UseParents)]
	public partial class WebUIService : ProjectComponentContainerService, IProjectSettingHost
	{
		private WebUiServiceSettings serviceSettings;

		/// <summary>
		///	A tag used to store the current logged in username
		/// </summary>
		[Published(TagCreationOption.Install)]
		public string CurrentUsername { get;  private set; }

		/// <summary>
		/// A tag used want to store the current logged in access level
		/// </summary>
		[Published(TagCreationOption.Install)]
		public int CurrentAccessLevel { get;  private set; }

		/// <summary>
		/// The name of the page currently displayed.
		/// </summary>
		[Published(TagCreationOption.Install)]
		public string CurrentPageName { get;  private set; }

		/// <summary>
		/// The title of the page currently displayed.
		/// </summary>
		[Published(TagCreationOption.Install)]
		public string CurrentPageTitle { get;  private set; }

		/// <summary>
		/// The height of the page currently displayed.
		/// </summary>
		[Published(TagCreationOption.Install)]
		public int CurrentPageHeight { get;  private set; }

		/// <summary>
		/// The width of the page currently displayed.
		/// </summary>
		[Published(TagCreationOption.Install)]
		public int CurrentPageWidth { get;  private set; }

		/// <summary>
		/// The width of the page border currently displayed.
		/// </summary>
		[Published(TagCreationOption.Install)]
		public int CurrentPageBorderWidth { get;  private set; }

		/// <summary>
		/// The background color of the page currently displayed.
		/// </summary>
		[Published(TagCreationOption.Install)]
		public CjsColor CurrentPageBackgroundColor { get; private set; }

		/// <summary>
		/// The border color of the page currently displayed.
		/// </summary>
		[Published(TagCreationOption.Install)]
		public CjsColor CurrentPageBorderColor { get; private set; }

		public int CogSocketPort { get; private set; }

		/// <summary>
		/// Gets all pages of the registered service.
		/// </summary>
		public static IEnumerable<WebPage> Pages
		{
			// Resolves the service through the locator on each call and lists only its WebPage
			// children.
			get { return Locator.Current.GetInstance<WebUIService>(null).ChildComponents.OfType<WebPage>(); }
		}

		/// <summary>
		/// Gets the persistent settings.
		/// </summary>
		[Saved]
		public WebUiServiceSettings Settings
		{
			get { return serviceSettings; }
			set { serviceSettings = value; }
		}
		
		#region properties passed on to serviceSettings

		[Saved]
		public bool RequiresAuthentication
		{
			// Reads and writes go to serviceSettings, so it must be set before use.
			// OnNewProjectStarted sets it, and otherwise the Settings setter does.
			get { return serviceSettings.RequiresAuthentication; }
			set { serviceSettings.RequiresAuthentication = value; }
		}

		public int UITimeout
		{
			get { return serviceSettings.UITimeout; }
			set { serviceSettings.UITimeout = value; }
		}

		[Saved]
		public string[] LocalTags
		{
			get
			{
				// Lists the names of local tags whose handle parent is this service. The result is
				// computed on every read.
				return Host.Tags.Tags.Where(t => t.Category == TagCategory.Local && t.Handle.Parent == this.Handle)
								.Select(t => t.Handle.Name).ToArray();
			}
			// The setter ignores the value, so a saved list never changes which tags exist.
			set { }
		}
		
		#endregion

		public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
		{
			// pass through from the persisted settings to the object model
			base.Apply(content, largeObjects);

			// Runs after base.Apply so that the loaded project's script resources are rebuilt from
			// the files on disk each time a project is applied.
			InitializeWebHMIResources();
		}

		/// <summary>
		/// Creates a new <see cref="WebPage"/>.
		/// </summary>
		public WebPage CreateNewPage(string pathToFolder)
		{
			// A new page starts at 1024 x 768 with a 2-pixel black border on dim gray. A null
			// folder is passed through to DisplayFolder unchanged.
			WebPage newPage = componentFactory.CreateComponent<WebPage>(null, this);
			newPage.Width = 1024;
			newPage.Height = 768;
			// Only the first page added to the service becomes the default. Later pages keep the
			// IsDefault value the factory gave them.
			if (!ChildComponents.OfType<WebPage>().Any())
			{
				newPage.IsDefault = true;
			}
			newPage.BackgroundColor = (CjsColor)Colors.DimGray;
			newPage.BorderColor = (CjsColor)Colors.Black;
			newPage.BorderSize = 2;
			newPage.DisplayFolder = pathToFolder;
			AddChild(newPage);
			return newPage;
		}

		protected override string GetServiceName()
		{
			return "WebHMI";
		}

		/// <summary>
		/// This method is called to provide the service component with an opportunity to initialize a component
		/// when it is the first instance of this service in a newly created project.
		/// This method is called when the project is new and after all the components of the service component 
		/// have been created.
		/// </summary>
		protected override void OnNewProjectStarted()
		{
			// create the default settings for the project
			serviceSettings = new WebUiServiceSettings();

			// The resources are loaded first, then the scripts, then the first page. CreateNewPage
			// finds no pages yet at this point, so the page it makes is marked as the default.
			InitializeWebHMIResources();

			CreateDefaultDesignerScripts();

			// create the default pages for the project
			CreateNewPage(null);
		}
		
		/// <summary>
		/// Initialize the WebHMI Resources for a new component container.
		/// </summary>
		private void InitializeWebHMIResources()
		{
			List<string> filesInDirectory;
			// When no "WebHMIResources" entry exists, the method returns before touching the
			// container, and the resources already in the project stay as they are.
			if (register.Exists("WebHMIResources"))
			{
				// Scans every *.js file below runtime_asemblies, a folder beside this assembly's
				// folder. Minified files and files ending in .intellisense.js are skipped, so the
				// "intellisense.js" replace further down never matches a file from this list.
				filesInDirectory = Directory.EnumerateFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\..\runtime_asemblies", @"*.js", SearchOption.AllDirectories)
											.Where(file => !file.ToLower().EndsWith(@".min.js") &&
														  !file.ToLower().EndsWith(@".intellisense.js") &&
														  !file.ToLower().EndsWith(@"jquery"))
											.ToList();
			}
			else
				return;

			// The children are listed in reverse and each removal goes through RemoveChild on the
			// same container. Only WebHMIResourceComponent children are dropped, so resources of
			// other types stay.
			foreach (WebHMIResourceComponent resourceComponent in resourceContainer.ChildComponents.Reverse<IProjectComponent>().OfType<WebHMIResourceComponent>())
			{
				resourceContainer.RemoveChild(resourceComponent.Name);
			}

			foreach (String filename in filesInDirectory)
			{
				WebHMIResourceComponent webHMIResourceComponent = new WebHMIResourceComponent();

				// Keeps the path from four characters into "WebHMI\" onward. If the path holds no
				// "WebHMI\", IndexOf gives -1 and the cut starts at index 3.
				string newFilename = filename.Substring( filename.IndexOf(@"WebHMI\")+4 );
				newFilename = newFilename.Replace( @"intellisense.js", "js" );
				
				webHMIResourceComponent.Name = newFilename;
				webHMIResourceComponent.ResourceType = "";

				webHMIResourceComponent.LoadData(filename);
				webHMIResourceComponent.IsHidden = true;
				// Two source files can map to the same name, for example in different folders. The
				// later file then replaces the earlier one, so the container never holds duplicate
				// names.
				if (resourceContainer.ContainsChild(webHMIResourceComponent.Name))
				{
					resourceContainer.RemoveChild(webHMIResourceComponent.Name);
				}
				resourceContainer.AddChild(webHMIResourceComponent);
			}
		}
		
		/// <summary>
		/// Create the default Designer Scripts which will be added to the WebUI Service.
		/// </summary>
		private void CreateDefaultDesignerScripts()
		{
			// Without a script container the default scripts are skipped without any error.
			if (scriptContainer == null)
			{
				return;
			}

			// The existence check makes the call idempotent, so a second call never adds a second
			// data-change script set.
			if (!scriptContainer.ContainsChild("CreateDefaultDesignerScripts.WebHMIDataChangeScripts"))
			{
				scriptContainer.AddChild(new WebHMIDataChangeScripts());
			}
		}

		/// <summary>
		/// Method that returns the WebUI Serivce settings
		/// </summary>
		/// <returns>Web UI Service Settings</returns>
		public IProjectSetting GetSetting()
		{
			return serviceSettings;
		}

		/// <summary>
		/// Logger of the service
		/// </summary>
		private static readonly ILogger logger = LogManager.GetLogger(typeof(WebUIService));
	}
}
